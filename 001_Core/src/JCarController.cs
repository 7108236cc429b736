/*
 * A plain car state sample struct and a wheel selector where All (3) equals Front (1) | Back (2).
 */
using UnityEngine;

public struct JCarPoint {
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 vel;
	public float accel;
	public float steer;
	public int gear;
}

public enum JWheelType {
	Front=1,
	Back=2,
	All=3
}
