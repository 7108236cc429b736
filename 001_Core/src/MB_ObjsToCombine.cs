/*
 * Declares an object-kind filter enum and a callback type taking a message and progress value.
 */
using UnityEngine;

public enum MB_ObjsToCombineTypes {prefabOnly, sceneObjOnly, dontCare};
    
public delegate void ProgressUpdateDelegate(string msg, float progress);
