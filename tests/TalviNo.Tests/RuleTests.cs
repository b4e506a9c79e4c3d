/*
 * Drives the simulator form through the harness's reflection helpers and checks its control and
 * physics rules. Each test opens a form on a settings array, sends key, mouse and paint events,
 * ticks the stopped timer by hand, and reads private fields back. Lever and rudder tests count key
 * presses against clamps; thruster tests check that a key or mouse release clears the thrusters.
 * Motion tests compare heading or position after many ticks. Collision tests call the public band
 * checks directly or use Bump to set a bow against each obstacle. Runs that need the same start
 * open a new form instead of resetting fields.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TalviNo.Tests {
	// The rules the simulator's jobs rest on: levers, rudder, thrusters, the forces of a tick, collisions and dock lines.
	public class RuleTests : Harness {
		/// <summary>
		/// Stands in for the form's rnd field: any Next call with one argument returns maxValue -
		/// 1, so Next(10) gives 9 and the gust test's outcome is fixed instead of random.
		/// </summary>
		sealed class Highest : Random {
			public override int Next(int maxValue) {
				return maxValue - 1;
			}
		}

		/// <summary>
		/// Sends the same key down repeatedly with no key up between presses, used to step a lever
		/// or the rudder many notches.
		/// </summary>
		static void Press(Form form, Keys key, int times) {
			for (int i = 0; i < times; i++) {
				Press(form, key);
			}
		}

		/// <summary>
		/// Checks both halves of one engine's control, with field names built from the side prefix:
		/// "left" reads leftShifter and leftThrottle.
		/// </summary>
		static void Lever(Simulation_Screen sim, string side, char shifter, int throttle) {
			Assert.Equal(shifter, Get<char>(sim, side + "Shifter"));
			Assert.Equal(throttle, Get<int>(sim, side + "Throttle"));
		}

		[Fact]
		public void Integrated_lever_keys_step_from_forward_through_neutral_to_reverse() {
			Simulation_Screen sim = Open(Settings());
			Press(sim, Keys.E);
			Lever(sim, "left", 'F', 600);
			Press(sim, Keys.E, 8);
			Lever(sim, "left", 'F', 2000);
			Press(sim, Keys.D, 7);
			Lever(sim, "left", 'F', 600);
			Press(sim, Keys.D);
			Lever(sim, "left", 'N', 600);
			// From neutral, two D presses end in reverse at 800, so reverse opens on further
			// presses the way forward did.
			Press(sim, Keys.D, 2);
			Lever(sim, "left", 'R', 800);
			// T has no effect on an integrated lever, which keeps reverse 800.
			Press(sim, Keys.T);
			Lever(sim, "left", 'R', 800);
			// C brings the left lever from reverse 800 straight back to neutral at idle.
			Press(sim, Keys.C);
			Lever(sim, "left", 'N', 600);
			// F and V work the right lever: from neutral, F puts it in reverse at idle and V
			// returns it to neutral.
			Press(sim, Keys.F);
			Lever(sim, "right", 'R', 600);
			Press(sim, Keys.V);
			Lever(sim, "right", 'N', 600);
		}

		[Fact]
		public void Separate_shifters_move_a_notch_and_throttles_stay_between_600_and_2000() {
			Simulation_Screen sim = Open(Settings(0, "Twin Engine Inboard with Separate Shifters/Throttles"));
			// Two E presses still leave forward at idle, so in this layout E moves only the
			// shifter and cannot go past forward.
			Press(sim, Keys.E, 2);
			Lever(sim, "left", 'F', 600);
			Press(sim, Keys.D);
			Lever(sim, "left", 'N', 600);
			Press(sim, Keys.D);
			Lever(sim, "left", 'R', 600);
			// T and G move only the left throttle, leaving the shifter in reverse; eight presses
			// each way end at the 2000 and 600 bounds.
			Press(sim, Keys.T, 8);
			Lever(sim, "left", 'R', 2000);
			Press(sim, Keys.G, 8);
			Lever(sim, "left", 'R', 600);
			// With Control held down, Home opens the left throttle to 800. Control is released so
			// later keys act alone.
			Press(sim, Keys.ControlKey);
			Press(sim, Keys.Home);
			Release(sim, Keys.ControlKey);
			Lever(sim, "left", 'R', 800);
			// Y and H move the right throttle without touching its shifter: one Y and then two H
			// end at the 600 floor, and one more Y gives 800.
			Press(sim, Keys.Y);
			Press(sim, Keys.H, 2);
			Lever(sim, "right", 'N', 600);
			Press(sim, Keys.Y);
			Lever(sim, "right", 'N', 800);
		}

		[Theory]
		[InlineData("Twin Engine Inboard with Integrated Controls", 'F')]
		[InlineData("Twin Engine Inboard with Separate Shifters/Throttles", 'F')]
		[InlineData("Single Engine I/O with Integrated Controls", 'N')]
		[InlineData("Single Engine I/O with Separate Shifter/Throttle", 'N')]
		public void Only_twin_engines_have_a_right_engine(string controls, char rightShifter) {
			Simulation_Screen sim = Open(Settings(0, controls));
			// R shifts the right lever forward only in the twin-engine layouts; with a single
			// engine rightShifter stays neutral.
			Press(sim, Keys.R);
			Assert.Equal(rightShifter, Get<char>(sim, "rightShifter"));
			// Painting each layout's dashboard must not throw.
			Paint(sim);
		}

		[Fact]
		public void The_mouse_sets_integrated_levers_by_their_notch() {
			Simulation_Screen sim = Open(Settings());
			// The lever offsets index the wp and hp percent tables, so every click follows the
			// form's current size.
			int w = Get<int>(sim, "throttleShifterWidthOffset");
			int h = Get<int>(sim, "throttleShifterHeightOffset");
			int emH = Get<int>(sim, "em_h");
			// A click one pixel left of the w+7 boundary, at the h-17 row, sets the left lever to
			// full forward and leaves the right lever alone; h+17 gives full reverse and h gives
			// neutral.
			Click(sim, Wp(sim, w + 7) - 1, Hp(sim, h - 17) - emH + 1);
			Lever(sim, "left", 'F', 2000);
			Lever(sim, "right", 'N', 600);
			Click(sim, Wp(sim, w + 5), Hp(sim, h + 17) - emH);
			Lever(sim, "left", 'R', 2000);
			Click(sim, Wp(sim, w + 5), Hp(sim, h) - emH);
			Lever(sim, "left", 'N', 600);
			// One pixel right of w+8 is the right lever; putting it in forward does not disturb
			// the left lever.
			Click(sim, Wp(sim, w + 8) + 1, Hp(sim, h - 17) - emH + 1);
			Lever(sim, "right", 'F', 2000);
			Lever(sim, "left", 'N', 600);
		}

		[Fact]
		public void The_mouse_sets_separate_shifters_and_throttles() {
			Simulation_Screen sim = Open(Settings(0, "Twin Engine Inboard with Separate Shifters/Throttles"));
			int w = Get<int>(sim, "throttleShifterWidthOffset");
			int h = Get<int>(sim, "throttleShifterHeightOffset");
			int emH = Get<int>(sim, "em_h");
			// Shifter clicks near w+5 to w+8 choose forward above h and reverse at h+14. Throttle
			// clicks near w+15 to w+18 reach full at 8 em heights above h.
			Click(sim, Wp(sim, w + 7) - 1, Hp(sim, h - 3));
			Lever(sim, "left", 'F', 600);
			Lever(sim, "right", 'N', 600);
			Click(sim, Wp(sim, w + 5), Hp(sim, h + 14));
			Lever(sim, "left", 'R', 600);
			// Just under the top of the left throttle slot gives 2000, and the left shifter stays
			// in reverse.
			Click(sim, Wp(sim, w + 17) - 1, Hp(sim, h) - 8 * emH + 1);
			Lever(sim, "left", 'R', 2000);
			Lever(sim, "right", 'N', 600);
			// The h+15 row of the throttle column is its bottom, which sets idle 600.
			Click(sim, Wp(sim, w + 15), Hp(sim, h + 15));
			Lever(sim, "left", 'R', 600);
			// At h+6 the right shifter stays neutral, and the next click at w+18 opens only the
			// right throttle.
			Click(sim, Wp(sim, w + 8) + 1, Hp(sim, h + 6));
			Click(sim, Wp(sim, w + 18) + 1, Hp(sim, h) - 8 * emH + 1);
			Lever(sim, "right", 'N', 2000);
			Lever(sim, "left", 'R', 600);
		}

		[Fact]
		public void Rudder_keys_stop_at_165_and_the_wheel_sets_the_angle() {
			Simulation_Screen sim = Open(Settings());
			Press(sim, Keys.I, 40);
			Assert.Equal(165, Get<int>(sim, "rudderAngle"));
			Press(sim, Keys.Left, 70);
			Assert.Equal(-165, Get<int>(sim, "rudderAngle"));
			int x = Get<int>(sim, "rudderWheelCenterX");
			int y = Get<int>(sim, "rudderWheelCenterY");
			int radius = Get<int>(sim, "rudderDotLength");
			// Clicking the top of the wheel circle gives about 0 and clicking its right side about
			// 90; the ±15 ranges allow for how a click point becomes an angle.
			Click(sim, x, y - radius);
			Assert.InRange(Get<int>(sim, "rudderAngle"), -15, 15);
			Click(sim, x + radius, y);
			Assert.InRange(Get<int>(sim, "rudderAngle"), 75, 105);
		}

		[Theory]
		[InlineData("Bow and Stern Thrusters", 'L', 'L')]
		[InlineData("Bow only Thrusters", 'L', 'N')]
		[InlineData("Stern only Thrusters", 'N', 'L')]
		[InlineData("No Thrusters", 'N', 'N')]
		public void Thruster_keys_and_mouse_work_the_fitted_thrusters_until_released(string thrusters, char bow, char stern) {
			Simulation_Screen sim = Open(Settings(2, thrusters));
			// Q and A each drive only a fitted thruster to 'L'. Releasing Q alone clears both
			// thrusters.
			Press(sim, Keys.Q);
			Press(sim, Keys.A);
			Assert.Equal(bow, Get<char>(sim, "bowThruster"));
			Assert.Equal(stern, Get<char>(sim, "sternThruster"));
			Release(sim, Keys.Q);
			Assert.Equal('N', Get<char>(sim, "bowThruster"));
			Assert.Equal('N', Get<char>(sim, "sternThruster"));
			// The mouse targets are measured from thrustersX and thrustersY: one hp above works
			// the bow, three hp below works the stern, and a mouse up returns each one to 'N'.
			int x = Get<int>(sim, "thrustersX") - Wp(sim, 3);
			int y = Get<int>(sim, "thrustersY");
			MouseDown(sim, x, y - Hp(sim, 1));
			Assert.Equal(bow, Get<char>(sim, "bowThruster"));
			MouseUp(sim);
			Assert.Equal('N', Get<char>(sim, "bowThruster"));
			MouseDown(sim, x, y + Hp(sim, 3));
			Assert.Equal(stern, Get<char>(sim, "sternThruster"));
			MouseUp(sim);
			Assert.Equal('N', Get<char>(sim, "sternThruster"));
		}

		[Theory]
		[InlineData("Twin Engine Inboard with Integrated Controls")]
		[InlineData("Single Engine I/O with Integrated Controls")]
		public void The_rudder_turns_a_moving_boat_to_its_side(string controls) {
			// A new form for each rudder key gives the two runs the same start.
			foreach (Keys rudder in new[] { Keys.I, Keys.U }) {
				Simulation_Screen sim = Open(Settings(0, controls));
				Press(sim, Keys.E);
				Press(sim, Keys.R);
				Press(sim, rudder, 6);
				Run(sim);
				Tick(sim, 200);
				double heading = Get<double>(sim, "boatHeading");
				Assert.True(rudder == Keys.I ? heading > 0 && heading < Math.PI : heading > Math.PI);
			}
		}

		[Fact]
		public void Thrusters_turn_the_boat_or_together_slide_it_sideways() {
			Simulation_Screen sim = Open(Settings());
			Run(sim);
			// W alone turns the boat: within 50 ticks the heading leaves zero and stays no higher
			// than π.
			Press(sim, Keys.W);
			Tick(sim, 50);
			Assert.InRange(Get<double>(sim, "boatHeading"), 0.001, Math.PI);
			// The form is reopened for a clean start. With W and S pressed together, the heading
			// stays exactly 0 while boatY grows by more than one pixel.
			sim = Open(Settings());
			Run(sim);
			Press(sim, Keys.W);
			Press(sim, Keys.S);
			double y = Get<double>(sim, "boatY");
			Tick(sim, 50);
			Assert.Equal(0.0, Get<double>(sim, "boatHeading"));
			Assert.True(Get<double>(sim, "boatY") > y + 1);
		}

		[Fact]
		public void Wind_and_water_carry_a_stopped_boat_along_their_headings() {
			// Water speed 5 heading South, wind speed 10 heading East.
			Simulation_Screen sim = Open(Settings(3, "5", 4, "South", 5, "10", 6, "East"));
			double x = Get<double>(sim, "boatX");
			double y = Get<double>(sim, "boatY");
			Run(sim);
			Tick(sim, 10);
			// Each tick moves the boat by speed times a fixed factor along each heading: 10 × 10 ×
			// 0.0267 = 2.67 px east and 10 × 5 × 0.04 = 2 px south, compared to six places.
			Assert.Equal(x + 10 * 10 * 0.0267, Get<double>(sim, "boatX"), 6);
			Assert.Equal(y + 10 * 5 * 0.04, Get<double>(sim, "boatY"), 6);
		}

		[Theory]
		[InlineData("Wind Gust On", 11, 7)]
		[InlineData("Wind Gust Off", 6, 4)]
		public void Gusts_raise_wind_and_water_only_when_on(string gust, int wind, int water) {
			Simulation_Screen sim = Open(Settings(3, "4", 5, "6", 8, gust));
			// The fixed Random and a gustTimer of 250 are set before the single tick. With gusts
			// on, wind 6 rises to 11 and water 4 rises to 7; with gusts off, both keep their
			// settings.
			Set(sim, "rnd", new Highest());
			Set(sim, "gustTimer", 250);
			Run(sim);
			Tick(sim);
			Assert.Equal(wind, Get<int>(sim, "windSpeed"));
			Assert.Equal(water, Get<int>(sim, "waterSpeed"));
		}

		[Fact]
		public void Collision_bands_lie_within_one_em_of_an_edge_and_along_its_span() {
			Simulation_Screen sim = Open(Settings());
			int w = Get<int>(sim, "em_w");
			int h = Get<int>(sim, "em_h");
			// Arguments are point x and y, then span start, span end and edge. With span 0 to 50
			// and edge 100, the left band holds x from 100 - em_w to 100 and y from 0 to 50, both
			// inclusive; one pixel past any limit fails. Right and bottom bands reach out to 100 +
			// em_w and 100 + em_h instead.
			Assert.True(sim.leftCollision(100 - w, 0, 0, 50, 100));
			Assert.True(sim.leftCollision(100, 50, 0, 50, 100));
			Assert.False(sim.leftCollision(100 - w - 1, 25, 0, 50, 100));
			Assert.False(sim.leftCollision(101, 25, 0, 50, 100));
			Assert.False(sim.leftCollision(100, 51, 0, 50, 100));
			Assert.True(sim.rightCollision(100 + w, 25, 0, 50, 100));
			Assert.False(sim.rightCollision(99, 25, 0, 50, 100));
			Assert.False(sim.rightCollision(100 + w + 1, 25, 0, 50, 100));
			Assert.False(sim.rightCollision(100, -1, 0, 50, 100));
			Assert.True(sim.topCollision(25, 100 - h, 0, 50, 100));
			Assert.False(sim.topCollision(25, 100 - h - 1, 0, 50, 100));
			Assert.False(sim.topCollision(25, 101, 0, 50, 100));
			Assert.False(sim.topCollision(51, 100, 0, 50, 100));
			Assert.True(sim.bottomCollision(25, 100 + h, 0, 50, 100));
			Assert.False(sim.bottomCollision(25, 99, 0, 50, 100));
			Assert.False(sim.bottomCollision(25, 100 + h + 1, 0, 50, 100));
			Assert.False(sim.bottomCollision(-1, 100, 0, 50, 100));
		}

		[Theory]
		[InlineData("Man Overboard", "dock border")]
		[InlineData("Mooring Buoys", "pole")]
		[InlineData("Standard Dock Configuration", "fixed boat")]
		[InlineData("Standard Dock Configuration", "boat carrier")]
		[InlineData("Slow Moving Boat", "moving boat")]
		public void Every_other_obstacle_holds_the_boat_off(string dock, string obstacle) {
			// Each case sets the bow half an em inside the facing side of one obstacle and lets
			// Bump check the quarter-em push-back.
			Simulation_Screen sim = Open(Settings(1, dock));
			float boatLength = Get<float>(sim, "boatLength");
			int emW = Get<int>(sim, "em_w");
			int emH = Get<int>(sim, "em_h");
			switch (obstacle) {
				case "dock border":
					// The top and bottom borders past three quarters of the width, and the right wall.
					Bump(sim, Wp(sim, 85), Hp(sim, 3) - emH / 2);
					// The bottom border is met heading south (π/2) and the right wall heading east
					// (0), each on a newly opened form.
					Bump(Open(Settings(1, dock)), Wp(sim, 85), Hp(sim, 57) + emH / 2, Math.PI / 2);
					Bump(Open(Settings(1, dock)), Wp(sim, 98) + emW / 2, Hp(sim, 40), 0);
					// A boat in open water at 73% of the width is not pushed back.
					sim = Open(Settings(1, dock));
					// Bump puts the boat's point 1.92 boat lengths behind the bow, so here the bow
					// sits at 73% plus half an em_w. One tick with no engine must leave boatX
					// unchanged.
					double x = Wp(sim, 73) + emW / 2 - 1.92 * boatLength;
					Set(sim, "boatX", x);
					Run(sim);
					Tick(sim);
					Assert.Equal(x, Get<double>(sim, "boatX"), 6);
					break;
				case "pole":
					// The first pole is met from below, past its y by one wp and one em_w, less
					// half an em_h.
					POLES pole = Get<POLES[]>(sim, "poles")[0];
					Bump(sim, pole.xValue, pole.yValue + Wp(sim, 1) + emW - emH / 2);
					break;
				case "fixed boat":
					FIXED_BOATS boat = Get<FIXED_BOATS[]>(sim, "fixedBoats")[0];
					// The fixed boat's facing end is 2.6 boat lengths from its stored point along
					// the float angle written here, truncated to int like the y it is compared
					// against.
					Bump(sim, boat.xValue, (int)(boat.yValue - boatLength * 2.6 * Math.Sin((double)4.712389f)) - emH / 2);
					break;
				case "boat carrier":
					BOAT_CARRIER carrier = Get<BOAT_CARRIER>(sim, "boatCarrier");
					// The carrier is met heading east, half an em_w short of its x and half an hp
					// below its y.
					Bump(sim, carrier.xValue - emW / 2, carrier.yValue + Hp(sim, 1) / 2, 0);
					break;
				case "moving boat":
					// The moving boat is pinned at 40% and 30% before the tick. Its facing edge is
					// 0.85 boat lengths from there along angle π + 1.
					Set(sim, "movingBoatX", (double)Wp(sim, 40));
					Set(sim, "movingBoatY", (double)Hp(sim, 30));
					Bump(sim, Wp(sim, 40), (int)(Hp(sim, 30) - boatLength * .85 * Math.Sin(Math.PI + 1)) - emH / 2);
					break;
			}
		}

		[Fact]
		public void A_line_out_of_reach_of_the_boat_is_not_tied() {
			Simulation_Screen sim = Open(Settings());
			PIERS pier = Get<PIERS[]>(sim, "narrowPiers")[6];
			// A cleat on a bottom pier, taken with a press that moves a little before it is let go.
			double cleatX = pier.xValueUpperLeft + 3 * Get<int>(sim, "em_w");
			// The press moves only one pixel, so the drag still ties a line to cleats[0].
			Drag(sim, cleatX, pier.yValueUpperLeft + Hp(sim, 1), cleatX + 1, pier.yValueUpperLeft + Hp(sim, 1));
			CLEATS line = Get<CLEATS[]>(sim, "cleats")[0];
			Assert.NotEqual(0, line.xValue);
			Paint(sim);
			// Tying sets the cleat's xValue, and the next Paint clears it back to 0 because the
			// boat at its start position is too far away.
			Assert.Equal(0, line.xValue);
		}

		[Fact]
		public void Poles_take_lines_on_alternate_cleats() {
			Simulation_Screen sim = Open(Settings(1, "Mooring Buoys"));
			POLES[] poles = Get<POLES[]>(sim, "poles");
			CLEATS[] cleats = Get<CLEATS[]>(sim, "cleats");
			// The click ties cleats[0] to pole 2, and the drag on pole 3 fills cleats[1], so each
			// pole takes the next cleat.
			Click(sim, poles[2].xValue, poles[2].yValue);
			// A press that moves a little before it is let go ties the line once.
			Drag(sim, poles[3].xValue, poles[3].yValue, poles[3].xValue + 1, poles[3].yValue);
			Assert.Equal(poles[2].xValue, cleats[0].xValue);
			Assert.Equal(poles[3].yValue, cleats[1].yValue);
			// Clicking pole 2 again unties it and resets cleats[0].xValue to 0.
			Click(sim, poles[2].xValue, poles[2].yValue);
			Assert.Equal(0, cleats[0].xValue);
		}
	}
}
