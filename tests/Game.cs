using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example host as the README's start does: a first level, then command lines.
public abstract class Game {
	readonly StringWriter output = new StringWriter();
	Host host;

	protected void Play(string level, params string[] lines) {
		Console.SetOut(output);
		host = new Host(level);
		Run(lines);
	}

	protected void Run(params string[] lines) {
		foreach (string line in lines) host.Run(line);
	}

	protected string Level { get { return host.level; } }
	protected string Output { get { return output.ToString(); } }

	protected static T Get<T>(string name) where T : Component {
		return Host.Find(name).GetComponent<T>();
	}

	protected static bool Exists(string name) {
		return GameObject.live.Exists(g => g.name == name);
	}
}
