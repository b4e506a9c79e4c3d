/*
 * Tests the simulator's dock layouts, Run and Escape, the wind and water arrows, a pier collision,
 * dock lines on a cleat, the swimmer, dragging the boat, and the button at Reset. Each test opens
 * its own form and ticks the timer by hand. Click points come from the wp and hp percent tables
 * and the em sizes, so they land on the drawn controls at any form size.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TalviNo.Tests {
	// The simulator's jobs, with the form opened on settings.txt as Run Simulator opens it.
	public class SimulatorTests : Harness {
		[Theory]
		[InlineData("Standard Dock Configuration", 6, 7, 0, 9, 1, 0.0)]
		[InlineData("North Facing Dock Configuration", 5, 8, 3, 11, 0, 0.0)]
		[InlineData("Mooring Buoys", 0, 0, 8, 9, 0, 0.0)]
		[InlineData("Man Overboard", 0, 0, 0, 0, 0, 0.0)]
		[InlineData("Slow Moving Boat", 6, 6, 0, 9, 0, 0.4)]
		[InlineData("Medium Moving Boat", 6, 6, 0, 9, 0, 1.0)]
		[InlineData("Fast Moving Boat", 6, 6, 0, 9, 0, 1.4)]
		public void Each_dock_type_lays_out_its_own_dock(string dock, int widePiers, int narrowPiers, int poles, int fixedBoats, int carriers, double movingBoatSpeed) {
			// Each layout fixes its counts of piers, poles, fixed boats and carriers, and the boat
			// always starts at 5% of the width.
			Simulation_Screen sim = Open(Settings(1, dock));
			Assert.Equal(widePiers, Get<int>(sim, "numberOfWidePiers"));
			Assert.Equal(narrowPiers, Get<int>(sim, "numberOfNarrowPiers"));
			Assert.Equal(poles, Get<int>(sim, "numberOfPoles"));
			Assert.Equal(fixedBoats, Get<int>(sim, "numberOfFixedBoats"));
			Assert.Equal(carriers, Get<int>(sim, "numberOfBoatCarriers"));
			Assert.Equal((double)Wp(sim, 5), Get<double>(sim, "boatX"));
			double movingBoatX = Get<double>(sim, "movingBoatX");
			Tick(sim);
			// One tick moves the other boat left by its speed, 0 where there is none, even though
			// Run was never pressed.
			Assert.Equal(movingBoatX - movingBoatSpeed, Get<double>(sim, "movingBoatX"), 6);
			Paint(sim);
		}

		[Fact]
		public void Run_button_and_engines_move_the_boat_only_while_running() {
			Simulation_Screen sim = Open(Settings());
			Press(sim, Keys.E);
			Press(sim, Keys.R);
			double x = Get<double>(sim, "boatX");
			// Twenty ticks before Run leave boatX exactly unchanged, even with both levers ahead.
			Tick(sim, 20);
			Assert.Equal(x, Get<double>(sim, "boatX"));
			// A press on Run that moves a little before it is let go still starts the boat.
			Drag(sim, Wp(sim, 79) + 1, Hp(sim, 61) + 1, Wp(sim, 79) + 2, Hp(sim, 61) + 2);
			Assert.True(Get<bool>(sim, "running"));
			// After 100 running ticks the boat is more than 5 px east. Escape clears running, and
			// one more tick moves nothing.
			Tick(sim, 100);
			Assert.True(Get<double>(sim, "boatX") > x + 5);
			Press(sim, Keys.Escape);
			Assert.False(Get<bool>(sim, "running"));
			x = Get<double>(sim, "boatX");
			Tick(sim);
			Assert.Equal(x, Get<double>(sim, "boatX"));
		}

		[Fact]
		public void Wind_and_water_arrows_change_speed_never_below_zero_and_direction() {
			Simulation_Screen sim = Open(Settings(3, "1", 5, "2"));
			double centerX = Get<int>(sim, "waterArrowCenterX");
			double centerY = Get<int>(sim, "waterArrowCenterY");
			double arrow = Get<int>(sim, "waterArrowLength");
			int emH = Get<int>(sim, "em_h");
			// up, down and sideways are the rows of the speed arrow tips and the direction row,
			// built from the arrow's centre and length and from em_h.
			double up = centerY - emH + arrow + Hp(sim, 3) / 2;
			double down = centerY + Hp(sim, 2) - emH - arrow + Hp(sim, 3) / 2;
			double sideways = centerY + Hp(sim, 2);
			// A click at 14% selects water ('A'); a click at 11% selects wind ('I'). The arrows
			// act on whichever is selected.
			Click(sim, Wp(sim, 14), Hp(sim, 73));
			Assert.Equal('A', Get<char>(sim, "windWaterSelector"));
			Click(sim, centerX - Wp(sim, 7) + Wp(sim, 1) / 2, up);
			// Two up clicks from water speed 1 stop at 0 and never go to -1.
			Click(sim, centerX - Wp(sim, 7) + Wp(sim, 1) / 2, up);
			Assert.Equal(0, Get<int>(sim, "waterSpeed"));
			Click(sim, centerX - Wp(sim, 7) + Wp(sim, 1) / 2, down);
			Assert.Equal(1, Get<int>(sim, "waterSpeed"));
			// Direction clicks turn in 5-degree steps. North is held as 180 here, so the left
			// click gives water 175 and the right click gives wind 185.
			Click(sim, centerX - Wp(sim, 7) - arrow + Wp(sim, 1), sideways);
			Assert.Equal(180.0 - 5, Get<double>(sim, "waterDirection"));
			Click(sim, Wp(sim, 11), Hp(sim, 73));
			Assert.Equal('I', Get<char>(sim, "windWaterSelector"));
			Click(sim, centerX - Wp(sim, 8) + arrow + Wp(sim, 1), sideways);
			Assert.Equal(180.0 + 5, Get<double>(sim, "windDirection"));
			Click(sim, centerX - Wp(sim, 7) + Wp(sim, 1) / 2, down);
			Assert.Equal(3, Get<int>(sim, "windSpeed"));
		}

		[Fact]
		public void A_pier_holds_the_boat_off() {
			Simulation_Screen sim = Open(Settings());
			PIERS pier = Get<PIERS[]>(sim, "widePiers")[0];
			// The bow is half an em_h above the wide pier's lower edge, at the middle of its span,
			// heading north.
			Bump(sim, (pier.xValueUpperLeft + pier.xValueLowerRight) / 2.0, pier.yValueLowerRight - Get<int>(sim, "em_h") / 2);
		}

		[Fact]
		public void A_dock_line_on_a_cleat_holds_the_boat_at_its_length_until_released() {
			Simulation_Screen sim = Open(Settings(5, "30", 6, "South"));
			PIERS pier = Get<PIERS[]>(sim, "widePiers")[1];
			int emW = Get<int>(sim, "em_w");
			// The boat points north at 24% and 14%. The click ties cleats[0], whose stored x is
			// two wp plus half an em_w right of the pier corner.
			Set(sim, "boatHeading", 3 * Math.PI / 2);
			Set(sim, "boatX", (double)Wp(sim, 24));
			Set(sim, "boatY", (double)Hp(sim, 14));
			double cleatX = pier.xValueUpperLeft + Wp(sim, 1) + emW + Wp(sim, 1) / 2;
			double cleatY = pier.yValueUpperLeft + Hp(sim, 4);
			Click(sim, cleatX, cleatY);
			CLEATS line = Get<CLEATS[]>(sim, "cleats")[0];
			Assert.Equal(pier.xValueUpperLeft + Wp(sim, 2) + emW / 2, line.xValue);
			// Paint moves the line's connection off 'N'. With a wind of 30 blowing south, the tied
			// boat then stays within 10 px over 100 ticks.
			Paint(sim);
			Assert.NotEqual('N', line.connection);
			Run(sim);
			double y = Get<double>(sim, "boatY");
			Tick(sim, 100);
			Assert.InRange(Get<double>(sim, "boatY") - y, -10.0, 10.0);
			// A second click on the same cleat frees it, and the next 100 ticks carry the boat 50
			// to 200 px south.
			Click(sim, cleatX, cleatY);
			Assert.Equal(0, line.xValue);
			Tick(sim, 100);
			Assert.InRange(Get<double>(sim, "boatY") - y, 50.0, 200.0);
		}

		[Fact]
		public void The_swimmer_drifts_toward_a_click_in_the_water() {
			Simulation_Screen sim = Open(Settings(1, "Man Overboard"));
			Click(sim, Wp(sim, 30), Hp(sim, 20));
			// The first click in the water sets the destination, and the second click at 70% does
			// not replace it.
			Click(sim, Wp(sim, 30), Hp(sim, 70));
			Assert.Equal(Wp(sim, 30), Get<int>(sim, "manOverboardDestinationX"));
			Assert.Equal(Hp(sim, 20), Get<int>(sim, "manOverboardDestinationY"));
			// Only Paint runs here, so the swimmer's steps come from painting. Sixty paints bring
			// it left of 50% and above 30%.
			for (int i = 0; i < 60; i++) {
				Paint(sim);
			}
			Assert.True(Get<int>(sim, "manOverboardX") < Wp(sim, 50));
			Assert.True(Get<int>(sim, "manOverboardY") < Hp(sim, 30));
		}

		[Fact]
		public void The_boat_follows_the_mouse_while_stopped_but_not_while_running() {
			Simulation_Screen sim = Open(Settings());
			double x = Get<double>(sim, "boatX") + 10;
			double y = Get<double>(sim, "boatY") + 10;
			// While stopped, the boat's point is set to where the mouse moved, 30 and 20 past the
			// press, not shifted by the 10 px grab offset.
			Drag(sim, x, y, x + 30, y + 20);
			Assert.Equal(x + 30, Get<double>(sim, "boatX"));
			Assert.Equal(y + 20, Get<double>(sim, "boatY"));
			Run(sim);
			// While running, a click elsewhere leaves the boat where it is.
			Click(sim, x + 40, y + 20);
			Assert.Equal(x + 30, Get<double>(sim, "boatX"));
		}

		[Fact]
		public void The_button_at_Reset_closes_the_simulator() {
			Simulation_Screen sim = Open(Settings());
			// A click at 94% and 64% closes the form and disposes it.
			Click(sim, Wp(sim, 94), Hp(sim, 64));
			Assert.True(sim.IsDisposed);
		}
	}
}
