/*
 * Test base: each test resets Host, tests run one at a time, and helpers give a hidden object and
 * space-joined text.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene {
	protected Scene () {
		Host.Reset();
	}

	protected static GameObject Hidden (string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	protected static string Of (params object[] values) { return string.Join(" ", values); }
}
