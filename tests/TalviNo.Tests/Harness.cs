using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono wants one UI thread, and every test changes the working directory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalviNo.Tests {
	// Each test runs in a new working directory that holds the simulator's four images, as the program expects.
	public abstract class Harness : IDisposable {
		/// <summary>
		/// Private fields of the forms are read and written by name, so the lookup takes instance
		/// members of any access.
		/// </summary>
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		/// <summary>
		/// Captured before the constructor changes directory, so Dispose can put the process back
		/// where it started.
		/// </summary>
		readonly string home = Environment.CurrentDirectory;
		/// <summary>
		/// A fresh directory per test keeps one test's settings.txt from being read by the next.
		/// </summary>
		readonly string work = Path.Combine(Path.GetTempPath(), "talvino-" + Guid.NewGuid().ToString("N"));

		protected Harness() {
			Directory.CreateDirectory(work);
			foreach (string image in new[] { "activeBoat.png", "water.png", "dashboard.png", "dock.png" }) {
				// The images come from the test output directory; if one is missing, File.Copy
				// throws and the test fails before it starts.
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, image), Path.Combine(work, image));
			}
			Environment.CurrentDirectory = work;
		}

		public void Dispose() {
			// ToArray copies the list first, because disposing a form removes it from
			// Application.OpenForms while it would be enumerated.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) {
				form.Dispose();
			}
			// The old directory is restored before the delete, so work is no longer current when
			// it is removed.
			Environment.CurrentDirectory = home;
			Directory.Delete(work, true);
		}

		// The nine lines of settings.txt, in the order the simulator reads them, with some replaced by index.
		protected static string[] Settings(params object[] indexValuePairs) {
			string[] lines = { "Twin Engine Inboard with Integrated Controls", "Standard Dock Configuration", "Bow and Stern Thrusters", "0", "North", "0", "North", "Low Displacement (5 to 15 tons)", "Wind Gust Off" };
			// Even positions are line indexes and odd ones their texts; an index must be an int
			// and a text a string, or the casts throw.
			for (int i = 0; i < indexValuePairs.Length; i += 2) {
				lines[(int)indexValuePairs[i]] = (string)indexValuePairs[i + 1];
			}
			return lines;
		}

		protected static T Get<T>(object target, string field) {
			// GetField returns null for a wrong name, so a misspelt field fails here with a
			// NullReferenceException.
			return (T)target.GetType().GetField(field, Members).GetValue(target);
		}

		protected static void Set(object target, string field, object value) {
			target.GetType().GetField(field, Members).SetValue(target, value);
		}

		// Calls a control's protected On... method, which raises the event as a user's action would.
		protected static void Raise(object target, string method, EventArgs e) {
			// The exact type of e picks the overload, such as KeyEventArgs for OnKeyDown.
			target.GetType().GetMethod(method, Members, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
		}

		// Opens the simulator as Run Simulator does, on the given settings; its timer is ticked by the tests themselves.
		protected static Simulation_Screen Open(string[] settings) {
			File.WriteAllLines("settings.txt", settings);
			Simulation_Screen form = new Simulation_Screen();
			form.Show();
			// Disabled after Show, so the boat moves only when a test calls Tick and results do
			// not depend on wall time.
			Get<Timer>(form, "moveBoat").Enabled = false;
			return form;
		}

		// Clicks the Run/Stop button.
		protected static void Run(Form form) {
			Click(form, Wp(form, 79) + 1, Hp(form, 61) + 1);
		}

		// Puts the boat's bow, heading north or the given way, just inside the facing edge of an obstacle and runs one tick:
		// the boat is pushed straight back by a quarter em and keeps its heading.
		protected static void Bump(Simulation_Screen sim, double bowX, double bowY, double heading = 3 * Math.PI / 2) {
			float boatLength = Get<float>(sim, "boatLength");
			// The bow lies 1.92 boat lengths ahead of boatX, boatY. Heading north (3π/2) gives cos
			// 0 and sin −1, so x = bowX and y = bowY + 1.92 × boatLength.
			double x = bowX - 1.92 * boatLength * Math.Cos(heading);
			double y = bowY - 1.92 * boatLength * Math.Sin(heading);
			Set(sim, "boatHeading", heading);
			Set(sim, "boatX", x);
			Set(sim, "boatY", y);
			Run(sim);
			Tick(sim);
			// Integer division: an em_w of 10 gives a push of 2 pixels.
			int back = Get<int>(sim, "em_w") / 4;
			Assert.Equal(y - back * Math.Sin(heading), Get<double>(sim, "boatY"), 6);
			Assert.Equal(x - back * Math.Cos(heading), Get<double>(sim, "boatX"), 6);
		}

		protected static void Tick(Form form, int times = 1) {
			Timer timer = Get<Timer>(form, "moveBoat");
			for (int i = 0; i < times; i++) {
				// OnTick is raised directly, which works while the timer is disabled.
				Raise(timer, "OnTick", EventArgs.Empty);
			}
		}

		protected static void Press(Form form, Keys key) {
			Raise(form, "OnKeyDown", new KeyEventArgs(key));
		}

		protected static void Release(Form form, Keys key) {
			Raise(form, "OnKeyUp", new KeyEventArgs(key));
		}

		protected static void MouseDown(Form form, double x, double y) {
			Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)x, (int)y, 0));
		}

		protected static void MouseUp(Form form) {
			// The release is always sent at 0,0; tests that need the pointer to move use Drag.
			Raise(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		}

		protected static void Click(Form form, double x, double y) {
			MouseDown(form, x, y);
			MouseUp(form);
		}

		// Presses at one point, moves to another with the button held, and lets go.
		protected static void Drag(Form form, double x, double y, double toX, double toY) {
			MouseDown(form, x, y);
			Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, (int)toX, (int)toY, 0));
			MouseUp(form);
		}

		protected static void Paint(Form form) {
			// Painting goes to an off-screen bitmap the size of the client area, so no window
			// needs to be drawn.
			using (Bitmap canvas = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
			using (Graphics g = Graphics.FromImage(canvas)) {
				Raise(form, "OnPaint", new PaintEventArgs(g, form.ClientRectangle));
			}
		}

		protected static int Wp(Form form, int percent) {
			return Get<int[]>(form, "wp")[percent];
		}

		protected static int Hp(Form form, int percent) {
			return Get<int[]>(form, "hp")[percent];
		}
	}
}
