// Does the engine's part for ClockAnimator: makes the scene's transforms, calls Start once, then
// each frame Update and OnGUI, with gravity on the food. Usage: example [analog] [seconds]
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;

class Program {
	const float frame = 0.1f;

	static async Task Main (string[] args) {
		ClockAnimator clock = new ClockAnimator ();
		clock.analog = args.Contains ("analog");
		int seconds = args.Length > 0 && int.TryParse (args[args.Length - 1], out int given) ? given : 5;
		Transform[] hands = { clock.hours = new Transform (), clock.minutes = new Transform (), clock.seconds = new Transform (),
			clock.iftarHours = new Transform (), clock.iftarMinutes = new Transform () };
		Transform[] food = { clock.yemek1 = Food (), clock.yemek2 = Food (), clock.yemek3 = Food (), clock.yemek4 = Food () };

		Call (clock, "Start");
		for (int i = 0; i < seconds * 10; i++) {
			GUI.labels.Clear ();
			Call (clock, "Update");
			Call (clock, "OnGUI");
			foreach (Transform item in food) {
				item.rigidbody2D.velocity.y -= 9.81f * item.rigidbody2D.gravityScale * frame;
				item.position.y += item.rigidbody2D.velocity.y * frame;
			}
			if (i % 10 == 0) {
				Console.WriteLine (DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
				Console.WriteLine ("hands: " + string.Join (" ", hands.Select (hand => hand.localRotation.eulerAngles.z)));
				Console.WriteLine ("labels: " + string.Join (" | ", GUI.labels));
				Console.WriteLine ("food: " + string.Join (" ", food.Select (item => item.position.y)));
			}
			await Task.Delay (TimeSpan.FromSeconds (frame));
		}
	}

	static Transform Food () {
		return new Transform { position = new Vector3 (0f, 55f, 0f), rigidbody2D = new Rigidbody2D () };
	}

	// The engine calls these by name, private or not.
	static void Call (ClockAnimator clock, string name) {
		typeof (ClockAnimator).GetMethod (name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (clock, null);
	}
}
