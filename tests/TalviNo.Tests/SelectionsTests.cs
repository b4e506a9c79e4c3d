/*
 * Tests the selection form that keeps settings.txt and opens the simulator. Constructing the form
 * reads the file, or writes the defaults when there is none. Each change to one of its nine
 * controls rewrites the file in the simulator's order. Its Run Simulator button opens a
 * Simulation_Screen whose private fields follow the choices.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TalviNo.Tests {
	public class SelectionsTests : Harness {
		/// <summary>
		/// Field names of the nine controls, in file order, so index i here matches Settings index
		/// i.
		/// </summary>
		static readonly string[] Controls = { "BoatType", "DockType", "ThrusterOptions", "WaterSpeed", "WaterHeading", "WindSpeed", "WindHeading", "TonnageSelection", "WindGust" };

		static string[] Shown(BoatDockerSelections form) {
			return Controls.Select(name => Get<Control>(form, name).Text).ToArray();
		}

		[Fact]
		public void Start_fills_the_nine_controls_from_settings_file() {
			string[] saved = Settings(0, "Single Engine I/O with Separate Shifter/Throttle", 1, "Man Overboard", 2, "No Thrusters", 3, "4", 4, "Southwest", 5, "7", 6, "East", 7, "High Displacement (41 to 60 tons)", 8, "Wind Gust On");
			File.WriteAllLines("settings.txt", saved);
			Assert.Equal(saved, Shown(new BoatDockerSelections()));
		}

		[Fact]
		public void Start_without_settings_file_writes_and_shows_the_defaults() {
			// Only the constructor runs, in a working directory with no settings file, and it must
			// create the file with the defaults.
			BoatDockerSelections form = new BoatDockerSelections();
			Assert.Equal(Settings(), File.ReadAllLines("settings.txt"));
			Assert.Equal(Settings(), Shown(form));
		}

		[Fact]
		public void Changing_any_selection_rewrites_settings_in_the_order_the_simulator_reads() {
			File.WriteAllLines("settings.txt", Settings());
			BoatDockerSelections form = new BoatDockerSelections();
			string[] expected = Settings();
			// Controls change one at a time, combo boxes to their last item and text boxes to "5".
			// After each change the whole file is compared, so only that control's line may
			// differ.
			for (int i = 0; i < Controls.Length; i++) {
				Control control = Get<Control>(form, Controls[i]);
				if (control is ComboBox box) {
					box.SelectedIndex = box.Items.Count - 1;
				}
				else {
					control.Text = "5";
				}
				expected[i] = control.Text;
				Assert.Equal(expected, File.ReadAllLines("settings.txt"));
			}
		}

		[Fact]
		public void Run_Simulator_opens_the_simulator_on_the_selections() {
			BoatDockerSelections form = new BoatDockerSelections();
			Get<ComboBox>(form, "BoatType").SelectedIndex = 2;
			Get<ComboBox>(form, "DockType").SelectedIndex = 2;
			Get<ComboBox>(form, "ThrusterOptions").SelectedIndex = 2;
			Get<TextBox>(form, "WaterSpeed").Text = "3";
			Get<ComboBox>(form, "WaterHeading").SelectedIndex = 2;
			Get<TextBox>(form, "WindSpeed").Text = "2";
			Get<ComboBox>(form, "WindHeading").SelectedIndex = 6;
			Get<ComboBox>(form, "TonnageSelection").SelectedIndex = 1;
			Get<ComboBox>(form, "WindGust").SelectedIndex = 1;
			// The click must leave exactly one Simulation_Screen open. For example, wind heading
			// item 6 reads as 90 degrees and tonnage item 1 as a Weight_Factor of 0.75.
			Raise(Get<Button>(form, "RunSimulator"), "OnClick", EventArgs.Empty);
			Simulation_Screen simulator = Application.OpenForms.OfType<Simulation_Screen>().Single();
			Assert.Equal("Single Engine I/O with Integrated Controls", Get<string>(simulator, "CONTROLS"));
			Assert.Equal("Mooring Buoys", Get<string>(simulator, "docks"));
			Assert.Equal(8, Get<int>(simulator, "numberOfPoles"));
			Assert.Equal("Stern only Thrusters", Get<string>(simulator, "thrusters"));
			Assert.Equal(3, Get<int>(simulator, "waterSpeed"));
			Assert.Equal(270.0, Get<double>(simulator, "waterDirection"));
			Assert.Equal(2, Get<int>(simulator, "windSpeed"));
			Assert.Equal(90.0, Get<double>(simulator, "windDirection"));
			Assert.Equal(0.75, Get<double>(simulator, "Weight_Factor"));
			Assert.True(Get<bool>(simulator, "gusts"));
		}
	}
}
