/*
 * This form runs a top-down boat-docking simulator. When it loads it reads settings.txt and four
 * PNG skins, then places piers, moored boats, poles and dashboard instruments as percentages of
 * the client area. A 10 ms timer updates the physics only while running is true: engine thrust,
 * rudder and thruster rotation, wind and current drift, collision push-back and mooring-line pull.
 * After that it calls Refresh, and the Paint handler redraws scene, wakes, lines and gauges from
 * the same fields. Keyboard and mouse handlers write shifters, throttles, rudder, thrusters,
 * cleats and wind/water settings straight into that shared state. Every drawing and hit test
 * indexes the wp/hp tables, em sizes and arrays that Initialize_Parameters fills on Load.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace TalviNo {
	/// <summary>
	/// The Windows Forms Timer raises Tick on the UI message loop, so TimerExpired, the Paint
	/// handler and the input handlers run one after another on one thread. They share all these
	/// fields without any locking.
	/// </summary>
	public class Simulation_Screen : Form {
		// Declarations and constants
		// Changed constant to normalize boat's ability to rotate
		const double Forward_Rotation_Factor = 0.0025;
		// Changed constant to normalize boat's base backward rotation
		// Intended to operate at 80% of forward rotation factor
		const double Reverse_Rotation_Factor = 0.0020;
		/// <summary>
		/// Scales the rudder term of the rotation input. It is also reused as a plain 0.2 rad angle
		/// that spreads the three stern points of the collision outline to either side of the
		/// centreline.
		/// </summary>
		const double Rudder_Factor = 0.20;
		/// <summary>
		/// Pixels moved per tick per unit of boatSpeed. The speedometer also reads boatSpeed times
		/// this factor as radians of needle swing, so 7.5 speed units (5 displayed knots at
		/// Weight_Factor 1) turn the needle about 0.525 rad, close to the 30 degrees between dial
		/// labels.
		/// </summary>
		const double Speed_Factor = 0.07;
		/// <summary>
		/// Pixels per tick of drift per unit of waterSpeed, applied along waterDirection + 90
		/// degrees; a current of 10 moves the boat 0.4 px each tick.
		/// </summary>
		const double Water_Speed_Factor = 0.04;
		/// <summary>
		/// Pixels per tick of drift per unit of windSpeed; a wind of 10 moves the boat about 0.27
		/// px each tick along windDirection + 90 degrees.
		/// </summary>
		const double Wind_Speed_Factor = 0.0267;
		/// <summary>
		/// Base thrust with both engines in forward. boatSpeed loses Momentum_Factor (0.5%) of
		/// itself each tick and gains thrust times Inertia_Factor (0.01), so speed settles at twice
		/// the thrust: 3.37 at idle gives a top speed of 6.74 units.
		/// </summary>
		const double Two_Engines_Forward = 3.37;
		/// <summary>
		/// Base thrust with both engines in reverse; TimerExpired negates it so the boat backs up.
		/// </summary>
		const double Two_Engines_Reverse = 2.39;
		/// <summary>
		/// Extra forward thrust per throttle unit above the 600 idle; one engine at 2000 adds 1400
		/// × 0.012 = 16.8.
		/// </summary>
		const double Forward_Shifter_Multiplier = 0.012;
		/// <summary>
		/// Extra reverse thrust per throttle unit above 600, much smaller than the forward value:
		/// 2000 in reverse adds only 1400 × 0.0047 = 6.58.
		/// </summary>
		const double Reverse_Shifter_Multiplier = 0.0047;
		/// <summary>
		/// Base forward thrust when one engine alone is in forward. The twin setups use it when the
		/// other engine is neutral, and every single-engine setup uses it.
		/// </summary>
		const double One_Engine_Forward = 2.39;
		const double One_Engine_Reverse = 1.195;
		/// <summary>
		/// Fraction of this tick's thrust value added to boatSpeed.
		/// </summary>
		const double Inertia_Factor = 0.01;
		/// <summary>
		/// Fraction of boatSpeed removed each tick; with no thrust the speed shrinks by 0.5% per
		/// tick.
		/// </summary>
		const double Momentum_Factor = 0.005;
		/// <summary>
		/// Fraction of the current rotation removed each tick, so turning fades out once the inputs
		/// stop.
		/// </summary>
		const double Rotation_Momentum = 0.0035;
		/// <summary>
		/// Fraction of the rotation input added to rotation each tick. For a constant input the
		/// rotation settles at input × 0.003 / 0.0035, about 0.86 × input radians per tick.
		/// </summary>
		const double Rotation_Inertia = 0.003;
		/// <summary>
		/// Radians by which the restored heading is nudged after a collision; the sign depends on
		/// the heading's quadrant and on which side was hit.
		/// </summary>
		const double collisionCorrection = 0.01;
		const double SPRING_LINE_CORRECTION = 0.5;
		const double thrusterMovementX = 0.075;
		// Changed the constant to make the boat turn more at even movement
		const double thrusterRotationConstant = .005;
		const double thrusterMovementY = .005;
		/// <summary>
		/// Degree-to-radian multiplier for the wind, water, rudder-wheel and dial angles, which are
		/// all kept in degrees.
		/// </summary>
		const double TO_RADIANS = (Math.PI / 180.0);
		/// <summary>
		/// Percent indices into wp/hp. The Run/Stop ellipse sits at wp[79] and hp[61] + hp[2]. The
		/// integrated-control panel anchors are derived from 79 as well: 79 − 16 = 63 across and 79
		/// + 3 = 82 down.
		/// </summary>
		const int buttonsOffsetWidth = 79;
		const int buttonsOffsetHeight = 61;
		const int windWaterWidthOffset = 5;
		/// <summary>
		/// Used as hp[80] for the row that holds the wind, water and rudder-wheel centres, as
		/// wp[80] in two layouts, and as the upper bound of the rudder-wheel hit-test loop.
		/// </summary>
		const int windWaterHeightOffset = 80;
		/// <summary>
		/// Engine control setup, read from settings.txt as one of four exact strings and compared
		/// literally everywhere. Any other text gives the shifter and throttle keys no effect and
		/// draws no lever panel. It also sends physics through the single-engine branch with the
		/// left shifter still neutral.
		/// </summary>
		string CONTROLS;
		/// <summary>
		/// Physics advances only while this is true. The Run/Stop button toggles it and Esc clears
		/// it. Dragging the boat with the mouse works only while it is false.
		/// </summary>
		bool running = false;
		/// <summary>
		/// Current direction in degrees: North = 180, East = 270, South = 0, West = 90. Drift and
		/// the gauge needle both use direction + 90 degrees in screen coordinates, so 180 moves the
		/// boat toward the top of the screen.
		/// </summary>
		double waterDirection;
		double windDirection;
		/// <summary>
		/// Effective speeds shown on the gauges and used for drift. While running, each tick resets
		/// them to the base value plus any gust.
		/// </summary>
		int windSpeed;
		int waterSpeed;
		//override these if gusts are selected!
		int baseWindSpeed;
		int baseWaterSpeed;
		/// <summary>
		/// Signed hull speed: positive moves along boatHeading, negative backs up. The speedometer
		/// shows |round(boatSpeed × 2/3 × Weight_Factor)| knots.
		/// </summary>
		double boatSpeed;
		/// <summary>
		/// Current turn rate in radians per tick, smoothed from each tick's rotation input.
		/// </summary>
		double rotation;
		/// <summary>
		/// Heading in radians, kept within 0…2π. 0 points toward +x (right), and π/2 points toward
		/// +y, which is down the screen because screen y grows downward.
		/// </summary>
		double boatHeading;
		/// <summary>
		/// Wheel angle in steps of 5. Both the keys and the wheel hit test keep it within −165…165.
		/// The rotation input divides it by 45; the drawn rudder offset divides it by 2250.
		/// </summary>
		int rudderAngle;
		bool gusts = false;
		/// <summary>
		/// Counts down from 1000 while gusts are on. Gusts are active while it runs from 250 down
		/// to 1, and they are cleared when it reaches 0.
		/// </summary>
		int gustTimer;
		int waterGusts;
		int windGusts;
		/// <summary>
		/// Ticks left during which the boat turns about a point 1.2 boat lengths astern instead of
		/// its centre. It is set to 500 on every tick the bow thruster pushes alone.
		/// </summary>
		int sternRotation;
		/// <summary>
		/// Ticks of fading sideways slide after both thrusters push right (starBoardSlip) or left
		/// (portSlip). Each is held at 200 while the pair is active and counts down after release.
		/// </summary>
		int starBoardSlip;
		int portSlip;
		/// <summary>
		/// Pixels per tick the passing boat moves left: 0.4, 1.0 or 1.4 in the moving-boat layouts
		/// and 0 otherwise. At 0 its drawing and its collision test are both switched off.
		/// </summary>
		double movingBoatSpeed;
		// Big generic size used for setting display parameters
		int maxWidth;
		// Big generic size used for setting display parameters
		int maxHeight;
		// width of an em space (small space)
		int em_w;
		// height of an em space (small space)
		int em_h;
		/// <summary>
		/// Defaults for wide clients. Initialize_Parameters replaces all three with smaller sizes
		/// when the client is narrower than 1200 pixels.
		/// </summary>
		Font largeFont = new Font("Helvetica", 18);
		Font mediumFont = new Font("Helvetica", 16);
		Font smallFont = new Font("Helvetica", 12);
		SolidBrush TAUT_LINE_COLOR = new SolidBrush(Color.Red);
		SolidBrush INDICATOR_COLOR = new SolidBrush(Color.Silver);
		SolidBrush STOP_RESET_TEXT_COLOR = new SolidBrush(Color.White);
		SolidBrush LIGHT_RED = new SolidBrush(Color.FromArgb(0xff, 0xed, 0x7e, 0x8f));
		SolidBrush LIGHT_GREEN = new SolidBrush(Color.FromArgb(0xff, 0x9a, 0xde, 0x73));
		SolidBrush WHEEL_SHIFTER_COLOR = new SolidBrush(Color.White);
		SolidBrush TEXT_COLOR = new SolidBrush(Color.White);
		SolidBrush SHIFTER_NEUTRAL_COLOR = new SolidBrush(Color.FromArgb(0xff, 0xed, 0x7e, 0x8f));
		SolidBrush CLEAT_COLOR = new SolidBrush(Color.FromArgb(0xff, 0xe4, 0xe4, 0xe4));
		SolidBrush FENDER_COLOR = new SolidBrush(Color.DarkGray);
		SolidBrush TRAILER_COLOR = new SolidBrush(Color.FromArgb(0xff, 0x96, 0x96, 0x92));
		Pen PEN_TAUT_LINE_COLOR = new Pen(Color.Red, 3.0F);
		Pen PEN_SLACK_LINE_COLOR = new Pen(Color.Black, 3.0F);
		Pen PEN_INDICATOR_COLOR = new Pen(Color.Silver, 5.0F);
		Pen PEN_GUAGE_COLOR = new Pen(Color.FromArgb(0xff, 0x93, 0x7b, 0x6f), 5.0F);
		Pen PEN_WHEEL_SHIFTER_COLOR = new Pen(Color.White, 5.0F);
		Pen PEN_SHIFTER_NEUTRAL_COLOR = new Pen(Color.White, 5.0F);
		Pen PEN_TRAILER_COLOR = new Pen(Color.FromArgb(0xff, 0x96, 0x96, 0x92), 5.0F);
		/// <summary>
		/// Wake pens by arc age: counter 0 is the lightest grey and each step is 8 levels darker up
		/// to counter 17; 18 and 19 repeat 17's colour.
		/// </summary>
		Pen PEN_WAKE_COLOR_0 = new Pen(Color.FromArgb(0xff, 0xd0, 0xd0, 0xd0), 5.0F);
		Pen PEN_WAKE_COLOR_1 = new Pen(Color.FromArgb(0xff, 0xc8, 0xc8, 0xc8), 5.0F);
		Pen PEN_WAKE_COLOR_2 = new Pen(Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0), 5.0F);
		Pen PEN_WAKE_COLOR_3 = new Pen(Color.FromArgb(0xff, 0xb8, 0xb8, 0xb8), 5.0F);
		Pen PEN_WAKE_COLOR_4 = new Pen(Color.FromArgb(0xff, 0xb0, 0xb0, 0xb0), 5.0F);
		Pen PEN_WAKE_COLOR_5 = new Pen(Color.FromArgb(0xff, 0xa8, 0xa8, 0xa8), 5.0F);
		Pen PEN_WAKE_COLOR_6 = new Pen(Color.FromArgb(0xff, 0xa0, 0xa0, 0xa0), 5.0F);
		Pen PEN_WAKE_COLOR_7 = new Pen(Color.FromArgb(0xff, 0x98, 0x98, 0x98), 5.0F);
		Pen PEN_WAKE_COLOR_8 = new Pen(Color.FromArgb(0xff, 0x90, 0x90, 0x90), 5.0F);
		Pen PEN_WAKE_COLOR_9 = new Pen(Color.FromArgb(0xff, 0x88, 0x88, 0x88), 5.0F);
		Pen PEN_WAKE_COLOR_10 = new Pen(Color.FromArgb(0xff, 0x80, 0x80, 0x80), 5.0F);
		Pen PEN_WAKE_COLOR_11 = new Pen(Color.FromArgb(0xff, 0x78, 0x78, 0x78), 5.0F);
		Pen PEN_WAKE_COLOR_12 = new Pen(Color.FromArgb(0xff, 0x70, 0x70, 0x70), 5.0F);
		Pen PEN_WAKE_COLOR_13 = new Pen(Color.FromArgb(0xff, 0x68, 0x68, 0x68), 5.0F);
		Pen PEN_WAKE_COLOR_14 = new Pen(Color.FromArgb(0xff, 0x60, 0x60, 0x60), 5.0F);
		Pen PEN_WAKE_COLOR_15 = new Pen(Color.FromArgb(0xff, 0x58, 0x58, 0x58), 5.0F);
		Pen PEN_WAKE_COLOR_16 = new Pen(Color.FromArgb(0xff, 0x50, 0x50, 0x50), 5.0F);
		Pen PEN_WAKE_COLOR_17 = new Pen(Color.FromArgb(0xff, 0x48, 0x48, 0x48), 5.0F);
		Pen PEN_WAKE_COLOR_18 = new Pen(Color.FromArgb(0xff, 0x48, 0x48, 0x48), 5.0F);
		Pen PEN_WAKE_COLOR_19 = new Pen(Color.FromArgb(0xff, 0x48, 0x48, 0x48), 5.0F);
		/// <summary>
		/// Shared random source for the passing boat's lane, the swimmer's drift steps and gust
		/// sizes.
		/// </summary>
		Random rnd = new Random();
		/// <summary>
		/// Shifter position per engine, 'F', 'N' or 'R'. The single-engine setups read only the
		/// left fields.
		/// </summary>
		char leftShifter = 'N';
		char rightShifter = 'N';
		/// <summary>
		/// Engine speed per engine, from 600 (idle) to 2000. The lever drawings and thrust formulas
		/// measure everything from 600, in steps of 200.
		/// </summary>
		int leftThrottle = 600;
		int rightThrottle = 600;
		/// <summary>
		/// Set from the displacement line of settings.txt to 1, 0.75 or 0.5. It scales only the
		/// speedometer readout and needle, not the boat's motion.
		/// </summary>
		double Weight_Factor = 1;
		/// <summary>
		/// 'I' makes the four arrow buttons act on wind; 'A' makes them act on water.
		/// </summary>
		char windWaterSelector = 'I';
		/// <summary>
		/// Pixel tables for whole percentages of client width and height: wp[i] = width × i / 100
		/// with integer division. On a 1920-wide client wp[1] = 19 and wp[7] = 134; index 100 is
		/// the full size.
		/// </summary>
		int[] wp = new int[101];
		int[] hp = new int[101];
		/// <summary>
		/// Ring buffers of 20 wake arcs each. A spawn writes one slot, resets its radius to 0, and
		/// later growth passes enlarge every slot.
		/// </summary>
		WAKE[] portWake = new WAKE[20];
		WAKE[] starWake = new WAKE[20];
		WAKE[] bowWake = new WAKE[20];
		WAKE[] sternWake = new WAKE[20];
		/// <summary>
		/// Shared by all four wake arrays. It advances once in the thruster block and once in the
		/// engine block each spawn cycle, so thruster and engine wakes fill alternate slots and
		/// each array holds at most ten live arcs.
		/// </summary>
		int wakePointer;
		int numberOfWidePiers;
		int numberOfNarrowPiers;
		int numberOfBoatCarriers;
		int numberOfPoles;
		float boatLength;
		/// <summary>
		/// Capacity 15 each; only the first numberOfWidePiers and numberOfNarrowPiers entries are
		/// created and read.
		/// </summary>
		PIERS[] widePiers = new PIERS[15];
		PIERS[] narrowPiers = new PIERS[15];
		BOAT_CARRIER boatCarrier = new BOAT_CARRIER();
		FIXED_BOATS[] fixedBoats = new FIXED_BOATS[15];
		int numberOfFixedBoats = 11;
		POLES[] poles = new POLES[10];
		/// <summary>
		/// Thruster setup string from settings.txt. Only 'Bow and Stern Thrusters', 'Bow only
		/// Thrusters' and 'Stern only Thrusters' enable the thruster keys, clicks and bars.
		/// </summary>
		string thrusters;
		/// <summary>
		/// Thruster state 'L', 'N' or 'R'. Any key release or mouse release puts both back to 'N',
		/// so a thruster pushes only while its control is held.
		/// </summary>
		char bowThruster = 'N';
		char sternThruster = 'N';
		/// <summary>
		/// Longest line that can be tied, set to wp[7]. It also serves as the value in
		/// cleats[i].lineLength that means the line has not been measured yet.
		/// </summary>
		int MAX_LINE_LENGTH;
		/// <summary>
		/// Three cleat slots; a slot whose xValue and yValue are 0 is empty. Pier hit tests choose
		/// the slot by the cleat's row along the pier; poles choose it by pole index modulo 2.
		/// </summary>
		CLEATS[] cleats = new CLEATS[3];
		/// <summary>
		/// Centre of the user's boat in client pixels. Hull, fender, wake and line points are all
		/// offsets from it along boatHeading.
		/// </summary>
		double boatX;
		double boatY;
		double movingBoatX;
		double movingBoatY;
		/// <summary>
		/// Position at the start of this tick's move; the collision responses step back from it.
		/// </summary>
		double oldX;
		double oldY;
		int mouseX;
		int mouseY;
		/// <summary>
		/// True between a press and its release. It blocks repeated click actions while dragging
		/// and lets mouse moves call handleEvent.
		/// </summary>
		bool isMouseDown;
		int keyValue;
		/// <summary>
		/// Set while the Control key (code 17) is held; other key codes pressed meanwhile are
		/// shifted up by 100.
		/// </summary>
		bool controlKeyPressed;
		/// <summary>
		/// Layout name from settings.txt. Initialize_Parameters uses it to choose the pier, boat
		/// and pole set, and it also switches the swimmer and the passing boat on or off.
		/// </summary>
		string docks;
		/// <summary>
		/// Swimmer position. Each paint moves it toward the destination fields by up to one pixel
		/// per axis.
		/// </summary>
		int manOverboardX;
		int manOverboardY;
		int manOverboardDestinationX;
		int manOverboardDestinationY;
		/// <summary>
		/// Radius of the rudder wheel's dot ring and spokes: wp[5] − em_w.
		/// </summary>
		int rudderDotLength;
		/// <summary>
		/// Percent indices that anchor the shifter/throttle panel: 63/82 for integrated controls,
		/// 50/75 for separate ones.
		/// </summary>
		int throttleShifterWidthOffset;
		int throttleShifterHeightOffset;
		int thrustersX;
		int thrustersY;
		int rudderWheelCenterX;
		int rudderWheelCenterY;
		int windArrowCenterX;
		int windArrowCenterY;
		int windArrowLength;
		int windDotLength;
		int waterArrowCenterX;
		int waterArrowCenterY;
		int waterArrowLength;
		int waterDotLength;
		int speedometerArrowCenterX;
		int speedometerArrowCenterY;
		int speedometerArrowLength;
		int speedometerDotLength;
		double displaySpeed;
		/// <summary>
		/// Counts paints of the active boat through 0…5. Spawning and growth happen only when it
		/// reads 5, once every six paints.
		/// </summary>
		int wakeCounter;
		// Load in skins into our background images

		Bitmap boatImage;
		/// <summary>
		/// The four bitmaps are copied from PNG files in the working directory at Load. boatImage
		/// serves the user's boat, the moored boats and the passing boat alike.
		/// </summary>
		Bitmap waterImage;
		Bitmap dashboardImage;
		Bitmap dockImage;
		// Used to size the window to the primary screen
		Rectangle resolution = Screen.PrimaryScreen.Bounds;

		#region Windows Designer generated code

		/// <summary>
		/// Container that owns the timer, so Dispose releases the timer with it.
		/// </summary>
		System.ComponentModel.IContainer components;
		/// <summary>
		/// 10 ms timer whose Tick event runs TimerExpired.
		/// </summary>
		internal System.Windows.Forms.Timer moveBoat;

		/// <summary>
		/// All event wiring lives in InitializeComponent; settings and layout wait for the Load
		/// event.
		/// </summary>
		public Simulation_Screen() {
			InitializeComponent();
		}

		/// <summary>
		/// Maps Windows key codes to control changes and then repaints. With Control held the code
		/// gains 100: Ctrl+Home (136), Ctrl+End (135), Ctrl+PageUp (133) and Ctrl+PageDown (134)
		/// reach the throttle cases. A letter pressed with Control matches no case and does
		/// nothing.
		/// </summary>
		private void keyDownResponse(object sender, KeyEventArgs e) {
			keyValue = e.KeyValue;
			// Control itself only sets the +100 shift; keyUpResponse clears it.
			if ((keyValue == 17)) {
				controlKeyPressed = true;
				return;
			}
			if (controlKeyPressed) {
				keyValue = (keyValue + 100);
			}
			switch (keyValue) {
				case 27:
					// Esc Key (Stop)
					if (running) {
						// Esc can only stop the simulation; starting it again needs the Run
						// button.
						running = false;
					}
					break;
				case 67:
					// C Key (Neutral Left)
					leftShifter = 'N';
					// Neutral also puts the throttle back at idle, so the next shift starts from
					// 600.
					leftThrottle = 600;
					break;
				case 86:
					// V Key (Neutral Right)
					rightShifter = 'N';
					rightThrottle = 600;
					break;
				case 69:
				case 36:
					// Home and E Key (Forwards Left)
					if (CONTROLS == "Twin Engine Inboard with Integrated Controls" || CONTROLS == "Single Engine I/O with Integrated Controls") {
						// Integrated lever: one key walks a single scale R2000 … R600, N, F600 …
						// F2000 in steps of 200. From R1000, three presses of E or Home give R800,
						// R600, N, and two more give F600, F800. At F2000 further presses change
						// nothing.
						if (leftShifter == 'N') {
							leftShifter = 'F';
							leftThrottle = 600;
						}
						else if (leftShifter == 'F' && leftThrottle < 2000) {
							leftThrottle = (leftThrottle + 200);
						}
						else if (leftShifter == 'R' && leftThrottle == 600) {
							leftShifter = 'N';
						}
						else if (leftShifter == 'R') {
							leftThrottle = (leftThrottle - 200);
						}
					}
					else if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" || CONTROLS == "Single Engine I/O with Separate Shifter/Throttle") {
						// Separate shifter: the key moves the shifter one notch toward forward and
						// leaves the throttle alone. The throttle is set with T/G or
						// Ctrl+Home/End.
						if (leftShifter == 'N') {
							leftShifter = 'F';
						}
						else if (leftShifter == 'R') {
							leftShifter = 'N';
						}
					}
					break;
				case 68:
				case 35:
					// End and D Key (Reverse Left)
					if (CONTROLS == "Twin Engine Inboard with Integrated Controls" || CONTROLS == "Single Engine I/O with Integrated Controls") {
						// The same walk toward R2000 for End or D.
						if (leftShifter == 'N') {
							leftShifter = 'R';
							leftThrottle = 600;
						}
						else if (leftShifter == 'R' && leftThrottle < 2000) {
							leftThrottle = (leftThrottle + 200);
						}
						else if (leftShifter == 'F' && leftThrottle == 600) {
							leftShifter = 'N';
						}
						else if (leftShifter == 'F') {
							leftThrottle = (leftThrottle - 200);
						}
					}
					else if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" || CONTROLS == "Single Engine I/O with Separate Shifter/Throttle") {
						// Separate shifter, one notch toward reverse.
						if (leftShifter == 'N') {
							leftShifter = 'R';
						}
						// The N→R test runs before the F→N test, so a press in F stops at N. With
						// the two tests swapped, one press would pass F → N → R.
						if (leftShifter == 'F') {
							leftShifter = 'N';
						}
					}
					break;
				case 82:
				case 33:
					// PG Up and R Key (Forwards Right)
					if (CONTROLS == "Twin Engine Inboard with Integrated Controls") {
						// Right lever exists only in the twin integrated setup; the single-engine
						// setups have no right engine.
						if (rightShifter == 'N') {
							rightShifter = 'F';
							rightThrottle = 600;
						}
						else if (rightShifter == 'F' && rightThrottle < 2000) {
							rightThrottle = (rightThrottle + 200);
						}
						else if (rightShifter == 'R' && rightThrottle == 600) {
							rightShifter = 'N';
						}
						else if (rightShifter == 'R') {
							rightThrottle = (rightThrottle - 200);
						}
					}
					else if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
						// Separate right shifter, one notch toward forward. R→N is tested after
						// N→F, so one press moves exactly one notch.
						if (rightShifter == 'N') {
							rightShifter = 'F';
						}
						if (rightShifter == 'R') {
							rightShifter = 'N';
						}
					}
					break;
				case 70:
				case 34:
					// PG Down and F Key (Reverse Right)
					if (CONTROLS == "Twin Engine Inboard with Integrated Controls") {
						if (rightShifter == 'N') {
							rightShifter = 'R';
							rightThrottle = 600;
						}
						else if (rightShifter == 'R' && rightThrottle < 2000) {
							rightThrottle = (rightThrottle + 200);
						}
						else if (rightShifter == 'F' && rightThrottle == 600) {
							rightShifter = 'N';
						}
						else if (rightShifter == 'F') {
							rightThrottle = (rightThrottle - 200);
						}
					}
					else if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
						// Separate right shifter, one notch toward reverse, with the same
						// ordering.
						if (rightShifter == 'N') {
							rightShifter = 'R';
						}
						if (rightShifter == 'F') {
							rightShifter = 'N';
						}
					}
					break;
				case 84:
				case 136:
					// T Key (Left Throttle Up)
					if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" || CONTROLS == "Single Engine I/O with Separate Shifter/Throttle") {
						// Throttle keys act only with separate shifters, because with integrated
						// controls the shifter keys already change the throttle. Capped at 2000.
						if (leftThrottle < 2000) {
							leftThrottle = (leftThrottle + 200);
						}
					}
					break;
				case 71:
				case 135:
					// G Key (Left Throttle Down)
					if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" || CONTROLS == "Single Engine I/O with Separate Shifter/Throttle") {
						// Floor at the 600 idle.
						if (leftThrottle > 600) {
							leftThrottle = (leftThrottle - 200);
						}
					}
					break;
				case 89:
				case 133:
					// Y Key (Right Throttle Up)
					if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
						// A right throttle exists only in the twin separate setup.
						if (rightThrottle < 2000) {
							rightThrottle = (rightThrottle + 200);
						}
					}
					break;
				case 72:
				case 134:
					// H Key (Right Throttle Down)
					if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
						if (rightThrottle > 600) {
							rightThrottle = (rightThrottle - 200);
						}
					}
					break;
				case 73:
				case 39:
					// I and Right Arrow Key (Turn Rudder Right)
					if (rudderAngle < 165) {
						rudderAngle = (rudderAngle + 5);
					}
					break;
				case 85:
				case 37:
					// U and Left Arrow Key (Turn Rudder Left)
					if (rudderAngle > -165) {
						rudderAngle = (rudderAngle - 5);
					}
					break;
				case 81:
					// Q Key (Turn Bow Thrusters Left)
					if (thrusters == "Bow and Stern Thrusters" || thrusters == "Bow only Thrusters") {
						switch (bowThruster) {
							case 'L':
								// Already Left.
								break;
							case 'N':
								bowThruster = 'L';
								break;
							case 'R':
								bowThruster = 'N';
								break;
						}
					}
					break;
				case 87:
					// W Key (Turn Bow Thrusters Right)
					if (thrusters == "Bow and Stern Thrusters" || thrusters == "Bow only Thrusters") {
						switch (bowThruster) {
							case 'L':
								bowThruster = 'N';
								break;
							case 'N':
								bowThruster = 'R';
								break;
							case 'R':
								// Already Right.
								break;
						}
					}
					break;
				case 65:
					// A Key (Turn Stern Thrusters Left)
					if (thrusters == "Bow and Stern Thrusters" || thrusters == "Stern only Thrusters") {
						switch (sternThruster) {
							case 'L':
								// Already Left.
								break;
							case 'N':
								sternThruster = 'L';
								break;
							case 'R':
								sternThruster = 'N';
								break;
						}
					}
					break;
				case 83:
					// S Key (Turn Stern Thrusters Right)
					if (thrusters == "Bow and Stern Thrusters" || thrusters == "Stern only Thrusters") {
						switch (sternThruster) {
							case 'L':
								sternThruster = 'N';
								break;
							case 'N':
								sternThruster = 'R';
								break;
							case 'R':
								// Already Right.
								break;
						}
					}
					break;
				// Other known keys are listed with no action, so they only cause the repaint
				// below.
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 38:
				case 66:
				case 74:
				case 75:
				case 76:
				case 77:
				case 78:
				case 79:
				case 80:
				case 88:
					// No action
					break;
			}
			// Repaints at once, so the dashboard shows the new setting even while the simulation
			// is stopped.
			Refresh();
		}

		/// <summary>
		/// Any key release, not only a thruster key, returns both thrusters to neutral.
		/// </summary>
		private void keyUpResponse(object sender, KeyEventArgs e) {
			if ((e.KeyValue == 17)) {
				controlKeyPressed = false;
			}
			sternThruster = 'N';
			bowThruster = 'N';
			Refresh();
		}

		#endregion
		/// <summary>
		/// True when the point lies in the em_w-wide band just left of x = leftObject, between the
		/// two y bounds inclusive; the frame loop reports it as code 1. Example: em_w 9 and
		/// leftObject 500 accept x from 491 to 500.
		/// </summary>
		public bool leftCollision(double xTest, double yTest, int topLeft, int bottomLeft, int leftObject) {
			if (xTest >= leftObject - em_w && xTest <= leftObject && yTest >= topLeft && yTest <= bottomLeft) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Band em_w wide just right of x = rightObject, between two y bounds; the frame loop
		/// reports it as code 4.
		/// </summary>
		public bool rightCollision(double xTest, double yTest, int topRight, int bottomRight, int rightObject) {
			if (xTest >= rightObject && xTest <= rightObject + em_w && yTest >= topRight && yTest <= bottomRight) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Band em_h tall just above y = topObject, between two x bounds; reported as code 2.
		/// </summary>
		public bool topCollision(double xTest, double yTest, int topLeft, int topRight, int topObject) {
			if (yTest >= topObject - em_h && yTest <= topObject && xTest >= topLeft && xTest <= topRight) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Band em_h tall just below y = bottomObject, between two x bounds; reported as code 8.
		/// </summary>
		public bool bottomCollision(double xTest, double yTest, int bottomLeft, int bottomRight, int bottomObject) {
			if (yTest >= bottomObject && yTest <= bottomObject + em_h && xTest >= bottomLeft && xTest <= bottomRight) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Draws one boat at (X, Y) facing drawBoatHeading. For the user's boat (activeBoat true)
		/// it also spawns and grows thruster and engine wakes, draws six fenders, the hull image
		/// and the rudder indicator; moored and passing boats get only the image. Wake and rudder
		/// positions read boatX/boatY rather than X/Y.
		/// </summary>
		public void drawBoat(PaintEventArgs e, bool activeBoat, double X, double Y, double drawBoatHeading) {
			if (activeBoat) {
				// Thruster wakes are seeded on the paint that enters with wakeCounter at 5. A seed
				// starts at radius 0, and only arcs with a non-zero increment ever become visible.
				if (wakeCounter >= 5) {
					if (bowThruster == 'R') {
						// A bow thruster pushing 'R' seeds its arc at one boat length from the
						// centre at heading − π − 0.8; 'L' seeds it at heading + π + 0.8, the two
						// forward fender points.
						bowWake[wakePointer].xValue = boatX - boatLength * Math.Cos(drawBoatHeading - Math.PI - 0.8); 
						bowWake[wakePointer].yValue = boatY - boatLength * Math.Sin(drawBoatHeading - Math.PI - 0.8);
						bowWake[wakePointer].radiusIncrement = 2;
						bowWake[wakePointer].angle = drawBoatHeading + (1.25 * Math.PI);
					}
					else if (bowThruster == 'L') {
						bowWake[wakePointer].xValue = boatX - boatLength * Math.Cos(drawBoatHeading + Math.PI + 0.8); 
						bowWake[wakePointer].yValue = boatY - boatLength * Math.Sin(drawBoatHeading + Math.PI + 0.8);
						bowWake[wakePointer].radiusIncrement = 2;
						bowWake[wakePointer].angle = drawBoatHeading - (1.75 * Math.PI);
					}
					else {
						// A thruster in neutral seeds a zero increment, so that slot stays
						// invisible.
						bowWake[wakePointer].radiusIncrement = 0;
					}
					if (sternThruster == 'L') {
						sternWake[wakePointer].xValue = boatX - boatLength * 1.9 * Math.Cos(drawBoatHeading - 0.4);
						sternWake[wakePointer].yValue = boatY - boatLength * 1.9 * Math.Sin(drawBoatHeading - 0.4);
						sternWake[wakePointer].radiusIncrement = 2;
						sternWake[wakePointer].angle = drawBoatHeading - (1.75 * Math.PI);
					}
					else if (sternThruster == 'R') {
						sternWake[wakePointer].xValue = boatX - boatLength * 1.9 * Math.Cos(drawBoatHeading + 0.4);
						sternWake[wakePointer].yValue = boatY - boatLength * 1.9 * Math.Sin(drawBoatHeading + 0.4);
						sternWake[wakePointer].radiusIncrement = 2;
						sternWake[wakePointer].angle = drawBoatHeading + (1.25 * Math.PI);
					}
					else {
						sternWake[wakePointer].radiusIncrement = 0;
					}
					bowWake[wakePointer].radius = 0;
					bowWake[wakePointer].counter = 0;
					sternWake[wakePointer].radius = 0;
					sternWake[wakePointer].counter = 0;
					// The pointer wraps from 20 back to 0 and is advanced again in the engine
					// block below.
					wakePointer = wakePointer + 1;
					if (wakePointer == 20) {
						wakePointer = 0;
					}
				}
				// Draws every arc with a positive radius. Then, on spawn paints only, it grows
				// each radius by its increment and ages its colour counter by one.
				for (int i = 0; i < 20; i++) {
					if (bowWake[i].radius > 0) {
						// Each arc is a quarter circle of the current radius about the seed point,
						// running from angle to angle + π/2, given to DrawCurve as three points.
						PointF p1 = new PointF((float)(bowWake[i].xValue + bowWake[i].radius * Math.Cos(bowWake[i].angle)), (float)(bowWake[i].yValue + bowWake[i].radius * Math.Sin(bowWake[i].angle)));
						PointF p2 = new PointF((float)(bowWake[i].xValue + bowWake[i].radius * Math.Cos(bowWake[i].angle + (Math.PI / 4))), (float)(bowWake[i].yValue + bowWake[i].radius * Math.Sin(bowWake[i].angle + (Math.PI / 4))));
						PointF p3 = new PointF((float)(bowWake[i].xValue + bowWake[i].radius * Math.Cos(bowWake[i].angle + (Math.PI / 2))), (float)(bowWake[i].yValue + bowWake[i].radius * Math.Sin(bowWake[i].angle + (Math.PI / 2))));
						PointF[] curvePoints = { p1, p2, p3 };
						// setWakeColor turns the arc's age into a grey, so older arcs are darker.
						e.Graphics.DrawCurve(setWakeColor(bowWake[i].counter), curvePoints, 0, 2, 1f);
					}
					if (wakeCounter >= 5) {
						bowWake[i].radius = bowWake[i].radius + bowWake[i].radiusIncrement;
						bowWake[i].counter = bowWake[i].counter + 1;
					}
				}
				for (int i = 0; i < 20; i++) {
					if (sternWake[i].radius > 0) {
						PointF p1 = new PointF((float)(sternWake[i].xValue + sternWake[i].radius * Math.Cos(sternWake[i].angle)), (float)(sternWake[i].yValue + sternWake[i].radius * Math.Sin(sternWake[i].angle)));
						PointF p2 = new PointF((float)(sternWake[i].xValue + sternWake[i].radius * Math.Cos(sternWake[i].angle + (Math.PI / 4))), (float)(sternWake[i].yValue + sternWake[i].radius * Math.Sin(sternWake[i].angle + (Math.PI / 4))));
						PointF p3 = new PointF((float)(sternWake[i].xValue + sternWake[i].radius * Math.Cos(sternWake[i].angle + (Math.PI / 2))), (float)(sternWake[i].yValue + sternWake[i].radius * Math.Sin(sternWake[i].angle + (Math.PI / 2))));
						PointF[] curvePoints = { p1, p2, p3 };
						e.Graphics.DrawCurve(setWakeColor(sternWake[i].counter), curvePoints, 0, 2, 1f);
					}
					if (wakeCounter >= 5) {
						sternWake[i].radius = sternWake[i].radius + sternWake[i].radiusIncrement;
						sternWake[i].counter = sternWake[i].counter + 1;
					}
				}
				// Cycles 0…5. Advancing it here, before the engine block, makes engine wakes spawn
				// one paint before thruster wakes. Trace: entering at 4, the thruster test fails,
				// the counter becomes 5 and the engine test passes. The next paint enters at 5,
				// the thruster test passes, the counter wraps to 0 and the engine test fails.
				wakeCounter = wakeCounter + 1;
				if (wakeCounter > 5) {
					wakeCounter = 0;
				}
				// Six fenders, each em_w across and centred on its point. Two are forward at one
				// boat length (heading ∓ (π + 0.8)), two amidships at 0.9 lengths (heading ± 1),
				// two aft at 1.9 lengths (heading ± 0.4). Mooring lines attach at the first four
				// points and at 2.0 lengths for the aft pair.
				e.Graphics.FillEllipse(FENDER_COLOR, (float)(X - boatLength * Math.Cos(drawBoatHeading - Math.PI - 0.8) - em_w / 2), (float)(Y - boatLength * Math.Sin(drawBoatHeading - Math.PI - 0.8) - em_w / 2), em_w, em_w);
				e.Graphics.FillEllipse(FENDER_COLOR, (float)(X - boatLength * 0.9 * Math.Cos(drawBoatHeading + 1) - em_w / 2), (float)(Y - boatLength * 0.9 * Math.Sin(drawBoatHeading + 1) - em_w / 2), em_w, em_w);
				e.Graphics.FillEllipse(FENDER_COLOR, (float)(X - boatLength * 1.9 * Math.Cos(drawBoatHeading + 0.4) - em_w / 2), (float)(Y - boatLength * 1.9 * Math.Sin(drawBoatHeading + 0.4) - em_w / 2), em_w, em_w);
				e.Graphics.FillEllipse(FENDER_COLOR, (float)(X - boatLength * Math.Cos(drawBoatHeading + Math.PI + 0.8) - em_w / 2), (float)(Y - boatLength * Math.Sin(drawBoatHeading + Math.PI + 0.8) - em_w / 2), em_w, em_w);
				e.Graphics.FillEllipse(FENDER_COLOR, (float)(X - boatLength * 0.9 * Math.Cos(drawBoatHeading - 1) - em_w / 2), (float)(Y - boatLength * 0.9 * Math.Sin(drawBoatHeading - 1) - em_w / 2), em_w, em_w);
				e.Graphics.FillEllipse(FENDER_COLOR, (float)(X - boatLength * 1.9 * Math.Cos(drawBoatHeading - 0.4) - em_w / 2), (float)(Y - boatLength * 1.9 * Math.Sin(drawBoatHeading - 0.4) - em_w / 2), em_w, em_w);
			}
			// Drawn after the thruster wakes and fenders, so the hull image paints over them. The
			// engine wakes and rudder line come afterwards and stay on top.
			drawBoatImage(e, boatImage, X, Y, drawBoatHeading);
			if (activeBoat) {
				// Twin setups draw two propeller wakes from points 2.573 boat lengths astern,
				// 0.159 rad either side of the centreline.
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls" || CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
					// Rudder tip offset of −rudderAngle / 2250 rad, so the full 165 tilts the
					// drawn rudder only about 0.073 rad.
					double rudderIncrement = -rudderAngle / 2250.0;
					double rudderX = boatX - boatLength * 2.9 * Math.Cos(drawBoatHeading + rudderIncrement);
					double rudderY = boatY - boatLength * 2.9 * Math.Sin(drawBoatHeading + rudderIncrement);
					if (wakeCounter >= 5) {
						portWake[wakePointer].xValue = boatX - boatLength * 2.572889185 * Math.Cos(drawBoatHeading + 0.15902318);
						portWake[wakePointer].yValue = boatY - boatLength * 2.572889185 * Math.Sin(drawBoatHeading + 0.15902318);
						starWake[wakePointer].xValue = boatX - boatLength * 2.572889185 * Math.Cos(drawBoatHeading - 0.15902318);
						starWake[wakePointer].yValue = boatY - boatLength * 2.572889185 * Math.Sin(drawBoatHeading - 0.15902318);
						if (leftShifter == 'F') {
							// Integer division turns the throttle into a growth step. leftThrottle
							// / 400 gives 1 at 600 and 5 at 2000, and the right side's
							// rightThrottle / 200 / 2 gives the same values at every 200 step.
							portWake[wakePointer].radiusIncrement = Math.Abs(leftThrottle / 400);
							// Forward sends the arc out at heading + 0.75π and reverse at heading
							// + 1.75π, half a turn apart.
							portWake[wakePointer].angle = drawBoatHeading + (0.75 * Math.PI);
						}
						else if (leftShifter == 'R') {
							portWake[wakePointer].radiusIncrement = Math.Abs(leftThrottle / 400);
							portWake[wakePointer].angle = drawBoatHeading + (1.75 * Math.PI);
						}
						else {
							portWake[wakePointer].radiusIncrement = 0;
						}
						if (rightShifter == 'F') {
							starWake[wakePointer].radiusIncrement = Math.Abs(rightThrottle / 200) / 2;
							starWake[wakePointer].angle = drawBoatHeading + (0.75 * Math.PI);
						}
						else if (rightShifter == 'R') {
							starWake[wakePointer].radiusIncrement = Math.Abs(rightThrottle / 200) / 2;
							starWake[wakePointer].angle = drawBoatHeading + (1.75 * Math.PI);
						}
						else {
							starWake[wakePointer].radiusIncrement = 0;
						}
						portWake[wakePointer].radius = 0;
						portWake[wakePointer].counter = 0;
						starWake[wakePointer].radius = 0;
						starWake[wakePointer].counter = 0;
						wakePointer = wakePointer + 1;
						if (wakePointer == 20) {
							wakePointer = 0;
						}
					}
					for (int i = 0; i < 20; i++) {
						if (portWake[i].radius > 0) {
							PointF p1 = new PointF((float)(portWake[i].xValue + portWake[i].radius * Math.Cos(portWake[i].angle)), (float)(portWake[i].yValue + portWake[i].radius * Math.Sin(portWake[i].angle)));
							PointF p2 = new PointF((float)(portWake[i].xValue + portWake[i].radius * Math.Cos(portWake[i].angle + (Math.PI / 4))), (float)(portWake[i].yValue + portWake[i].radius * Math.Sin(portWake[i].angle + (Math.PI / 4))));
							PointF p3 = new PointF((float)(portWake[i].xValue + portWake[i].radius * Math.Cos(portWake[i].angle + (Math.PI / 2))), (float)(portWake[i].yValue + portWake[i].radius * Math.Sin(portWake[i].angle + (Math.PI / 2))));
							PointF[] curvePoints = { p1, p2, p3 };
							e.Graphics.DrawCurve(setWakeColor(portWake[i].counter), curvePoints, 0, 2, 1f);
						}
						if (wakeCounter >= 5) {
							portWake[i].radius = portWake[i].radius + portWake[i].radiusIncrement;
							portWake[i].counter = portWake[i].counter + 1;
						}
					}
					for (int i = 0; i < 20; i++) {
						if (starWake[i].radius > 0) {
							PointF p1 = new PointF((float)(starWake[i].xValue + starWake[i].radius * Math.Cos(starWake[i].angle)), (float)(starWake[i].yValue + starWake[i].radius * Math.Sin(starWake[i].angle)));
							PointF p2 = new PointF((float)(starWake[i].xValue + starWake[i].radius * Math.Cos(starWake[i].angle + (Math.PI / 4))), (float)(starWake[i].yValue + starWake[i].radius * Math.Sin(starWake[i].angle + (Math.PI / 4))));
							PointF p3 = new PointF((float)(starWake[i].xValue + starWake[i].radius * Math.Cos(starWake[i].angle + (Math.PI / 2))), (float)(starWake[i].yValue + starWake[i].radius * Math.Sin(starWake[i].angle + (Math.PI / 2))));
							PointF[] curvePoints = { p1, p2, p3 };
							e.Graphics.DrawCurve(setWakeColor(starWake[i].counter), curvePoints, 0, 2, 1f);
						}
						if (wakeCounter >= 5) {
							starWake[i].radius = starWake[i].radius + starWake[i].radiusIncrement;
							starWake[i].counter = starWake[i].counter + 1;
						}
					}
					// Rudder line runs from 2.594 boat lengths astern on the centreline to the
					// tilted tip at 2.9 lengths.
					e.Graphics.DrawLine(PEN_INDICATOR_COLOR, (float)(boatX - boatLength * 2.593789251 * Math.Cos(drawBoatHeading)), (float)(boatY - boatLength * 2.593789251 * Math.Sin(drawBoatHeading)), (float)(rudderX), (float)(rudderY));
				}
				else {
					// Single-engine setups seed one wake, in portWake, at the rudder tip itself,
					// so the wake origin follows the rudder's tilt.
					double rudderIncrement = -rudderAngle / 2250.0;
					double rudderX = boatX - boatLength * 2.9 * Math.Cos(drawBoatHeading + rudderIncrement);
					double rudderY = boatY - boatLength * 2.9 * Math.Sin(drawBoatHeading + rudderIncrement);
					if (wakeCounter >= 5) {
						portWake[wakePointer].xValue = rudderX;
						portWake[wakePointer].yValue = rudderY;
						if (leftShifter == 'F') {
							// Same integer growth step: 600 gives 1, 2000 gives 5.
							portWake[wakePointer].radiusIncrement = Math.Abs(leftThrottle / 200) / 2;
							portWake[wakePointer].angle = drawBoatHeading + (0.75 * Math.PI);
						}
						else if (leftShifter == 'R') {
							portWake[wakePointer].radiusIncrement = Math.Abs(leftThrottle / 200) / 2;
							portWake[wakePointer].angle = drawBoatHeading + (1.75 * Math.PI);
						}
						else {
							portWake[wakePointer].radiusIncrement = 0;
						}
						portWake[wakePointer].radius = 0;
						portWake[wakePointer].counter = 0;
						wakePointer = wakePointer + 1;
						if (wakePointer == 20) {
							wakePointer = 0;
						}
					}
					for (int i = 0; i < 20; i++) {
						if (portWake[i].radius > 0) {
							PointF p1 = new PointF((float)(portWake[i].xValue + portWake[i].radius * Math.Cos(portWake[i].angle)), (float)(portWake[i].yValue + portWake[i].radius * Math.Sin(portWake[i].angle)));
							PointF p2 = new PointF((float)(portWake[i].xValue + portWake[i].radius * Math.Cos(portWake[i].angle + (Math.PI / 4))), (float)(portWake[i].yValue + portWake[i].radius * Math.Sin(portWake[i].angle + (Math.PI / 4))));
							PointF p3 = new PointF((float)(portWake[i].xValue + portWake[i].radius * Math.Cos(portWake[i].angle + (Math.PI / 2))), (float)(portWake[i].yValue + portWake[i].radius * Math.Sin(portWake[i].angle + (Math.PI / 2))));
							PointF[] curvePoints = { p1, p2, p3 };
							e.Graphics.DrawCurve(setWakeColor(portWake[i].counter), curvePoints, 0, 2, 1f);
						}
						if (wakeCounter >= 5) {
							portWake[i].radius = portWake[i].radius + portWake[i].radiusIncrement;
							portWake[i].counter = portWake[i].counter + 1;
						}
					}
					e.Graphics.DrawLine(PEN_INDICATOR_COLOR, (float)(boatX - boatLength * 2.593789251 * Math.Cos(drawBoatHeading)), (float)(boatY - boatLength * 2.593789251 * Math.Sin(drawBoatHeading)), (float)(rudderX), (float)(rudderY));
				}
			}
		}
		
		/// <summary>
		/// Maps an arc's age to a pen: 0…19 pick the matching shade, and any larger or negative
		/// value gets the darkest pen.
		/// </summary>
		private Pen setWakeColor(int value) {
			Pen returnPen = PEN_WAKE_COLOR_0;
			switch (value) {
				case 0:
					returnPen = PEN_WAKE_COLOR_0;
					break;
				case 1:
					returnPen = PEN_WAKE_COLOR_1;
					break;
				case 2:
					returnPen = PEN_WAKE_COLOR_2;
					break;
				case 3:
					returnPen = PEN_WAKE_COLOR_3;
					break;
				case 4:
					returnPen = PEN_WAKE_COLOR_4;
					break;
				case 5:
					returnPen = PEN_WAKE_COLOR_5;
					break;
				case 6:
					returnPen = PEN_WAKE_COLOR_6;
					break;
				case 7:
					returnPen = PEN_WAKE_COLOR_7;
					break;
				case 8:
					returnPen = PEN_WAKE_COLOR_8;
					break;
				case 9:
					returnPen = PEN_WAKE_COLOR_9;
					break;
				case 10:
					returnPen = PEN_WAKE_COLOR_10;
					break;
				case 11:
					returnPen = PEN_WAKE_COLOR_11;
					break;
				case 12:
					returnPen = PEN_WAKE_COLOR_12;
					break;
				case 13:
					returnPen = PEN_WAKE_COLOR_13;
					break;
				case 14:
					returnPen = PEN_WAKE_COLOR_14;
					break;
				case 15:
					returnPen = PEN_WAKE_COLOR_15;
					break;
				case 16:
					returnPen = PEN_WAKE_COLOR_16;
					break;
				case 17:
					returnPen = PEN_WAKE_COLOR_17;
					break;
				case 18:
					returnPen = PEN_WAKE_COLOR_18;
					break;
				case 19:
					returnPen = PEN_WAKE_COLOR_19;
					break;
				default:
					returnPen = PEN_WAKE_COLOR_19;
					break;
			}
			return returnPen;
		}

		/// <summary>
		/// Saves the graphics state, moves the origin to (X, Y), rotates by the heading in degrees,
		/// draws the image in boat-length units and restores the state, so later drawing is not
		/// rotated.
		/// </summary>
		private void drawBoatImage(PaintEventArgs e, Bitmap bmp, double X, double Y, double drawBoatHeading) {
			GraphicsState transform = e.Graphics.Save();
			e.Graphics.TranslateTransform((float)X, (float)Y);
			e.Graphics.RotateTransform((float)((drawBoatHeading / Math.PI) * 180));
			// The image spans from 2.6 lengths astern to 1.9 ahead and one length to either side,
			// matching the collision outline's stern points at 2.6 and bow tip at 1.92. With
			// boatLength 40 that is 180 × 80 pixels.
			e.Graphics.DrawImage(bmp, (float)(-2.6 * boatLength), (float)(-1 * boatLength), (float)(4.5 * boatLength), (float)(2.0 * boatLength));
			e.Graphics.Restore(transform);
		}

		public void drawDock(PaintEventArgs e) {
			// BUILD OUT THE BOARDWALK EQUIVALENT
			e.Graphics.DrawImage(waterImage, 0, 0, wp[100], hp[60]);
			// Water fills the top 60% of the client area and the dashboard the bottom 40%, both
			// stretched from their bitmaps.
			e.Graphics.DrawImage(dashboardImage, wp[0], hp[60], wp[100], hp[40]);
			// Run/Stop and Reset buttons
			e.Graphics.FillEllipse(INDICATOR_COLOR, wp[buttonsOffsetWidth], hp[buttonsOffsetHeight] + hp[2], wp[8], hp[4]);
			// Two button ellipses, each wp[8] by hp[4]. handleEvent treats the first as Run/Stop,
			// and a press on the second closes the form.
			e.Graphics.FillEllipse(INDICATOR_COLOR, wp[buttonsOffsetWidth] + wp[11], hp[buttonsOffsetHeight] + hp[2], wp[8], hp[4]);
			// Define custom to location to display a string
			StringFormat sf;
			// Centre-aligned format shared by every gauge label below; it is disposed at the end
			// of the method.
			sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			// Button captions
			if (running) {
				e.Graphics.DrawString("Stop", mediumFont, STOP_RESET_TEXT_COLOR, wp[buttonsOffsetWidth] + wp[4], hp[buttonsOffsetHeight] + hp[4], sf);
			}
			else {
				e.Graphics.DrawString("Run", mediumFont, STOP_RESET_TEXT_COLOR, wp[buttonsOffsetWidth] + wp[4], hp[buttonsOffsetHeight] + hp[4], sf);
			}
			e.Graphics.DrawString("Reset", mediumFont, STOP_RESET_TEXT_COLOR, wp[buttonsOffsetWidth] + wp[15], hp[buttonsOffsetHeight] + hp[4], sf);
			// Right-edge dock strip. The moving-boat layouts draw it only down to hp[25], above
			// the passing boat's lanes at hp[30] and hp[46]; other layouts draw it to hp[59].
			if (docks == "Slow Moving Boat" || docks == "Medium Moving Boat" || docks == "Fast Moving Boat") {
				e.Graphics.DrawImage(dockImage, wp[98] + em_w, hp[2], wp[1] + em_w, hp[23]);
			}
			else {
				e.Graphics.DrawImage(dockImage, wp[98] + em_w, hp[2], wp[1] + em_w, hp[57]);
			}
			// Top and bottom dock strips, hp[3] tall, at the top edge and at hp[57]. The frame
			// loop's border tests use these same lines.
			e.Graphics.DrawImage(dockImage, wp[0], hp[0], wp[100], hp[3]);
			e.Graphics.DrawImage(dockImage, wp[0], hp[57], wp[100], hp[3]);

			PointF apointA, apointB, apointC;
			PointF[] curvePointsA;
			PointF bpointA, bpointB, bpointC;
			PointF[] curvePointsB;
			PointF cpointA, cpointB, cpointC;
			PointF[] curvePointsC;
			PointF dpointA, dpointB, dpointC;
			PointF[] curvePointsD;
			for (int i = 0; i < numberOfWidePiers; i++) {
				// A pier taller than wide gets cleats down its length at hp[3], hp[10] and hp[17]
				// below its top (j × 7 + 3); a wider pier gets them across at wp[0], wp[3] and
				// wp[6] from its left. Wide piers get two such columns or rows, narrow piers one,
				// and handleEvent tests clicks at the same spots.
				if ((widePiers[i].xValueLowerRight - widePiers[i].xValueUpperLeft) < (widePiers[i].yValueLowerRight - widePiers[i].yValueUpperLeft)) {
					e.Graphics.DrawImage(dockImage, widePiers[i].xValueUpperLeft - em_w / 10, widePiers[i].yValueUpperLeft, widePiers[i].xValueLowerRight - widePiers[i].xValueUpperLeft + em_w / 10, widePiers[i].yValueLowerRight - widePiers[i].yValueUpperLeft);
					for (int j = 0; j < 3; j++) {
						e.Graphics.FillRectangle(CLEAT_COLOR, widePiers[i].xValueUpperLeft + 5 * em_w / 4, widePiers[i].yValueUpperLeft + hp[j * 7 + 3] + em_h, em_w / 2, hp[2]);
						e.Graphics.FillRectangle(CLEAT_COLOR, widePiers[i].xValueUpperLeft + wp[2] + em_w / 2, widePiers[i].yValueUpperLeft + hp[j * 7 + 3] + em_h, em_w / 2, hp[2]);
					}
				}
				else {
					e.Graphics.DrawImage(dockImage, widePiers[i].xValueUpperLeft - em_w / 10, widePiers[i].yValueUpperLeft, widePiers[i].xValueLowerRight - widePiers[i].xValueUpperLeft + em_w / 10, widePiers[i].yValueLowerRight - widePiers[i].yValueUpperLeft);
					for (int k = 0; k < 3; k++) {
						e.Graphics.FillRectangle(CLEAT_COLOR, widePiers[i].xValueUpperLeft + wp[3 * k] + 11 * em_w / 4, widePiers[i].yValueUpperLeft + 10 * em_h / 4, wp[1], em_h);
						e.Graphics.FillRectangle(CLEAT_COLOR, widePiers[i].xValueUpperLeft + wp[3 * k] + 11 * em_w / 4, widePiers[i].yValueUpperLeft + 20 * em_h / 4, wp[1], em_h);
					}
				}
			}
			// A narrow pier with visible false is not painted, but its cleats are still drawn and
			// the frame loop still tests it as an obstacle.
			for (int i = 0; i < numberOfNarrowPiers; i++) {
				if (narrowPiers[i].visible) {
					e.Graphics.DrawImage(dockImage, narrowPiers[i].xValueUpperLeft - em_w / 10, narrowPiers[i].yValueUpperLeft, narrowPiers[i].xValueLowerRight - narrowPiers[i].xValueUpperLeft + em_w / 10, narrowPiers[i].yValueLowerRight - narrowPiers[i].yValueUpperLeft);
				}
				if ((narrowPiers[i].xValueLowerRight - narrowPiers[i].xValueUpperLeft) < (narrowPiers[i].yValueLowerRight - narrowPiers[i].yValueUpperLeft)) {
					for (int j = 0; j < 3; j++) {
						e.Graphics.FillRectangle(CLEAT_COLOR, narrowPiers[i].xValueUpperLeft + 5 * em_w / 4, narrowPiers[i].yValueUpperLeft + hp[j * 7 + 3] + em_h, em_w / 2, hp[2]);
					}
				}
				else {
					for (int k = 0; k < 3; k++) {
						e.Graphics.FillRectangle(CLEAT_COLOR, narrowPiers[i].xValueUpperLeft + wp[3 * k] + 11 * em_w / 4, narrowPiers[i].yValueUpperLeft + 10 * em_h / 4, wp[1], em_h);
					}
				}
			}
			// Each pole is a dock-image square wp[3] wide with a cleat-coloured dot. The frame
			// loop blocks a square of ±(wp[1] + em_w) around its point.
			for (int i = 0; i < numberOfPoles; i++) {
				e.Graphics.DrawImage(dockImage, poles[i].xValue - wp[1] - em_w, poles[i].yValue - wp[1] - em_w, wp[3], wp[3]);
				e.Graphics.FillEllipse(CLEAT_COLOR, poles[i].xValue - em_w, poles[i].yValue - em_w, wp[1], wp[1]);
			}
			// Swimmer drift: each paint moves each coordinate by 0 or 1 pixel (rnd.Next(0, 2))
			// toward the target set by a click. Once a coordinate matches, the else branch keeps
			// adding 0 or 1, so the swimmer jitters around the target.
			if (docks == "Man Overboard") {
				e.Graphics.FillEllipse(TAUT_LINE_COLOR, manOverboardX, manOverboardY, em_w, em_w);
				if (manOverboardX > manOverboardDestinationX) {
					manOverboardX -= rnd.Next(0, 2);
				}
				else {
					manOverboardX += rnd.Next(0, 2);
				}
				if (manOverboardY > manOverboardDestinationY) {
					manOverboardY -= rnd.Next(0, 2);
				}
				else {
					manOverboardY += rnd.Next(0, 2);
				}
			}
			// Trailer shapes, all offsets from boatCarrier; the frame loop tests collisions
			// against rectangles built from the same offsets.
			for (int i = 0; i < numberOfBoatCarriers; i++) {
				e.Graphics.FillRectangle(TRAILER_COLOR, new Rectangle(boatCarrier.xValue, boatCarrier.yValue + hp[2] - em_h, wp[8] + em_w / 4, hp[1]));
				e.Graphics.FillRectangle(TRAILER_COLOR, new Rectangle(boatCarrier.xValue, boatCarrier.yValue + hp[9] + em_h, wp[8] + em_w / 4, hp[1]));
				e.Graphics.DrawLine(PEN_TRAILER_COLOR, new System.Drawing.Point(boatCarrier.xValue + wp[8], boatCarrier.yValue + hp[2]), new System.Drawing.Point(boatCarrier.xValue + wp[10], boatCarrier.yValue + hp[5] + em_h));
				e.Graphics.DrawLine(PEN_TRAILER_COLOR, new System.Drawing.Point(boatCarrier.xValue + wp[8], boatCarrier.yValue + hp[10]), new System.Drawing.Point(boatCarrier.xValue + wp[10], boatCarrier.yValue + hp[5] + em_h));
				e.Graphics.DrawLine(PEN_TRAILER_COLOR, new System.Drawing.Point(boatCarrier.xValue + wp[10], boatCarrier.yValue + hp[5] + em_h), new System.Drawing.Point(boatCarrier.xValue + wp[14], boatCarrier.yValue + hp[5] + em_h));
				e.Graphics.FillRectangle(TRAILER_COLOR, new Rectangle(boatCarrier.xValue, boatCarrier.yValue, wp[14], hp[1]));
				e.Graphics.FillRectangle(TRAILER_COLOR, new Rectangle(boatCarrier.xValue, boatCarrier.yValue + hp[11], wp[14], hp[1]));
			}
			// The passing boat is drawn facing π (toward −x), and only in layouts that give it a
			// speed.
			if (movingBoatSpeed > 0) {
				drawBoatImage(e, boatImage, movingBoatX, movingBoatY, Math.PI);
			}
			// Start indicator instrumentation
			// Wind Gauge
			e.Graphics.DrawLine(PEN_GUAGE_COLOR, (float)(windArrowCenterX + windDotLength / 2 * Math.Cos(TO_RADIANS * (windDirection + 90.0))), (float)(windArrowCenterY + windDotLength / 2 * Math.Sin(TO_RADIANS * (windDirection + 90.0))), (float)(windArrowCenterX + windDotLength * Math.Cos(TO_RADIANS * (windDirection + 90.0))), (float)(windArrowCenterY + windDotLength * Math.Sin(TO_RADIANS * (windDirection + 90.0))));
			// Wind gauge dots every 30 degrees from −60 to 240: green for i < 0 (upper right), red
			// for i > 180 (upper left), white between. The gap between 240 and 300 leaves the top
			// free for the 'Wind' caption, and the needle above runs from half to full dot radius
			// at windDirection + 90.
			for (int i = -60; i <= 240; i += 30) {
				if (i < 0) {
					e.Graphics.FillEllipse(LIGHT_GREEN, (float)(windArrowCenterX - em_w + windDotLength * Math.Cos(TO_RADIANS * i)), (float)(windArrowCenterY - em_w + windDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
				else if (i > 180) {
					e.Graphics.FillEllipse(LIGHT_RED, (float)(windArrowCenterX - em_w + windDotLength * Math.Cos(TO_RADIANS * i)), (float)(windArrowCenterY - em_w + windDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
				else {
					e.Graphics.FillEllipse(WHEEL_SHIFTER_COLOR, (float)(windArrowCenterX - em_w + windDotLength * Math.Cos(TO_RADIANS * i)), (float)(windArrowCenterY - em_w + windDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
			}
			// Labels 30…150 at 1.5 dot radii, mirrored on both sides; the numeric speed sits at
			// the centre.
			e.Graphics.DrawString("30", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(-Math.PI / 3)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(-Math.PI / 3)), sf);
			e.Graphics.DrawString("60", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(-Math.PI / 6)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(-Math.PI / 6)), sf);
			e.Graphics.DrawString("90", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(0 * Math.PI)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(0 * Math.PI)), sf);
			e.Graphics.DrawString("120", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(Math.PI / 6)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(Math.PI / 6)), sf);
			e.Graphics.DrawString("150", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(Math.PI / 3)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(Math.PI / 3)), sf);
			e.Graphics.DrawString("30", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(4 * Math.PI / 3)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(4 * Math.PI / 3)), sf);
			e.Graphics.DrawString("60", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(7 * Math.PI / 6)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(7 * Math.PI / 6)), sf);
			e.Graphics.DrawString("90", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(Math.PI)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(Math.PI)), sf);
			e.Graphics.DrawString("120", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(5 * Math.PI / 6)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(5 * Math.PI / 6)), sf);
			e.Graphics.DrawString("150", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.5 * windDotLength * Math.Cos(2 * Math.PI / 3)), (float)(windArrowCenterY + 1.5 * windDotLength * Math.Sin(2 * Math.PI / 3)), sf);
			e.Graphics.DrawString("Wind", smallFont, (TEXT_COLOR), (float)(windArrowCenterX + 1.6 * windDotLength * Math.Cos(-Math.PI / 2)), (float)(windArrowCenterY + 1.6 * windDotLength * Math.Sin(-Math.PI / 2)), sf);
			e.Graphics.DrawString(windSpeed.ToString(), smallFont, (TEXT_COLOR), windArrowCenterX, windArrowCenterY, sf);
			// Water Gauge
			e.Graphics.DrawLine(PEN_GUAGE_COLOR, (float)(waterArrowCenterX + waterDotLength / 2 * Math.Cos(TO_RADIANS * (waterDirection + 90.0))), (float)(waterArrowCenterY + waterDotLength / 2 * Math.Sin(TO_RADIANS * (waterDirection + 90.0))), (float)(waterArrowCenterX + waterDotLength * Math.Cos(TO_RADIANS * (waterDirection + 90.0))), (float)(waterArrowCenterY + waterDotLength * Math.Sin(TO_RADIANS * (waterDirection + 90.0))));
			// Water gauge, laid out exactly like the wind gauge with its own centre and direction.
			for (int i = -60; i <= 240; i += 30) {
				if (i < 0) {
					e.Graphics.FillEllipse(LIGHT_GREEN, (float)(waterArrowCenterX - em_w + waterDotLength * Math.Cos(TO_RADIANS * i)), (float)(waterArrowCenterY - em_w + waterDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
				else if (i > 180) {
					e.Graphics.FillEllipse(LIGHT_RED, (float)(waterArrowCenterX - em_w + waterDotLength * Math.Cos(TO_RADIANS * i)), (float)(waterArrowCenterY - em_w + waterDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
				else {
					e.Graphics.FillEllipse(WHEEL_SHIFTER_COLOR, (float)(waterArrowCenterX - em_w + waterDotLength * Math.Cos(TO_RADIANS * i)), (float)(waterArrowCenterY - em_w + waterDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
			}
			e.Graphics.DrawString("30", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(-Math.PI / 3)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(-Math.PI / 3)), sf);
			e.Graphics.DrawString("60", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(-Math.PI / 6)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(-Math.PI / 6)), sf);
			e.Graphics.DrawString("90", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(0 * Math.PI)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(0 * Math.PI)), sf);
			e.Graphics.DrawString("120", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(Math.PI / 6)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(Math.PI / 6)), sf);
			e.Graphics.DrawString("150", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(Math.PI / 3)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(Math.PI / 3)), sf);
			e.Graphics.DrawString("30", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(4 * Math.PI / 3)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(4 * Math.PI / 3)), sf);
			e.Graphics.DrawString("60", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(7 * Math.PI / 6)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(7 * Math.PI / 6)), sf);
			e.Graphics.DrawString("90", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(Math.PI)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(Math.PI)), sf);
			e.Graphics.DrawString("120", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(5 * Math.PI / 6)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(5 * Math.PI / 6)), sf);
			e.Graphics.DrawString("150", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.5 * waterDotLength * Math.Cos(2 * Math.PI / 3)), (float)(waterArrowCenterY + 1.5 * waterDotLength * Math.Sin(2 * Math.PI / 3)), sf);
			e.Graphics.DrawString("Water", smallFont, (TEXT_COLOR), (float)(waterArrowCenterX + 1.6 * waterDotLength * Math.Cos(-Math.PI / 2)), (float)(waterArrowCenterY + 1.6 * waterDotLength * Math.Sin(-Math.PI / 2)), sf);
			e.Graphics.DrawString(waterSpeed.ToString(), smallFont, (TEXT_COLOR), waterArrowCenterX, waterArrowCenterY, sf);
			// Wind/Water Control Box
			e.Graphics.FillRectangle(INDICATOR_COLOR, wp[10] + 3 * em_w / 2, hp[72], wp[4], hp[2]);
			switch (windWaterSelector) {
				case 'I':
					e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, wp[10] + 3 * em_w / 2, hp[72], wp[1], hp[2]);
					break;
				case 'A':
					e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, wp[13] + 3 * em_w / 2, hp[72], wp[1], hp[2]);
					break;
			}
			// Four triangle buttons to the left of the water gauge. This one points down, its tip
			// 1.5 arrow lengths below the base point, and its hit box in handleEvent lowers the
			// selected speed.
			apointA = new PointF((float)(waterArrowCenterX - wp[7] + em_w + 1.5 * waterArrowLength * Math.Cos(Math.PI / 2)), (float)(waterArrowCenterY + hp[1] + 1.5 * waterArrowLength * Math.Sin(Math.PI / 2)));
			apointB = new PointF((float)(waterArrowCenterX - wp[7] + em_w + 0.8 * waterArrowLength * Math.Cos(7 * Math.PI / 18)), (float)(waterArrowCenterY + hp[1] + 0.8 * waterArrowLength * Math.Sin(7 * Math.PI / 18)));
			apointC = new PointF((float)(waterArrowCenterX - wp[7] + em_w + 0.8 * waterArrowLength * Math.Cos(11 * Math.PI / 18)), (float)(waterArrowCenterY + hp[1] + 0.8 * waterArrowLength * Math.Sin(11 * Math.PI / 18)));
			curvePointsA = new PointF[] {
				apointA,
				apointB,
				apointC
			};
			e.Graphics.FillPolygon(INDICATOR_COLOR, curvePointsA);
			// Upward-pointing triangle; its hit box raises the selected speed.
			bpointA = new PointF((float)(waterArrowCenterX - wp[7] + em_w + 1.5 * waterArrowLength * Math.Cos((3 * Math.PI / 2))), (float)(waterArrowCenterY + hp[3] + 1.5 * waterArrowLength * Math.Sin(3 * Math.PI / 2)));
			bpointB = new PointF((float)(waterArrowCenterX - wp[7] + em_w + 0.8 * waterArrowLength * Math.Cos(25 * Math.PI / 18)), (float)(waterArrowCenterY + hp[3] + 0.8 * waterArrowLength * Math.Sin(25 * Math.PI / 18)));
			bpointC = new PointF((float)(waterArrowCenterX - wp[7] + em_w + 0.8 * waterArrowLength * Math.Cos(29 * Math.PI / 18)), (float)(waterArrowCenterY + hp[3] + 0.8 * waterArrowLength * Math.Sin(29 * Math.PI / 18)));
			curvePointsB = new PointF[] {
				bpointA,
				bpointB,
				bpointC
			};
			e.Graphics.FillPolygon(INDICATOR_COLOR, curvePointsB);
			// Left-pointing triangle; its hit box turns the selected direction by −5 degrees.
			cpointA = new PointF((float)(waterArrowCenterX - wp[6] + em_w + 1.5 * waterArrowLength * Math.Cos(Math.PI)), (float)(waterArrowCenterY + hp[2] + 1.5 * waterArrowLength * Math.Sin(Math.PI)));
			cpointB = new PointF((float)(waterArrowCenterX - wp[6] + em_w + 0.8 * waterArrowLength * Math.Cos(16 * Math.PI / 18)), (float)(waterArrowCenterY + hp[2] + 0.8 * waterArrowLength * Math.Sin(16 * Math.PI / 18)));
			cpointC = new PointF((float)(waterArrowCenterX - wp[6] + em_w + 0.8 * waterArrowLength * Math.Cos(20 * Math.PI / 18)), (float)(waterArrowCenterY + hp[2] + 0.8 * waterArrowLength * Math.Sin(20 * Math.PI / 18)));
			curvePointsC = new PointF[] {
				cpointA,
				cpointB,
				cpointC
			};
			e.Graphics.FillPolygon(INDICATOR_COLOR, curvePointsC);
			// Right-pointing triangle; its hit box turns the selected direction by +5 degrees.
			dpointA = new PointF((float)(waterArrowCenterX - wp[8] + em_w + 1.5 * waterArrowLength * Math.Cos((0))), (float)(waterArrowCenterY + hp[2] + 1.5 * waterArrowLength * Math.Sin(0 * Math.PI)));
			dpointB = new PointF((float)(waterArrowCenterX - wp[8] + em_w + 0.8 * waterArrowLength * Math.Cos(-2 * Math.PI / 18)), (float)(waterArrowCenterY + hp[2] + 0.8 * waterArrowLength * Math.Sin(-2 * Math.PI / 18)));
			dpointC = new PointF((float)(waterArrowCenterX - wp[8] + em_w + 0.8 * waterArrowLength * Math.Cos(2 * Math.PI / 18)), (float)(waterArrowCenterY + hp[2] + 0.8 * waterArrowLength * Math.Sin(2 * Math.PI / 18)));
			curvePointsD = new PointF[] {
				dpointA,
				dpointB,
				dpointC
			};
			e.Graphics.FillPolygon(INDICATOR_COLOR, curvePointsD);
			// Displacement Speedometer Gauge
			displaySpeed = Math.Abs(boatSpeed * Speed_Factor * Weight_Factor) + 0.52359878;
			// Needle at displaySpeed + π/2. At rest displaySpeed is 0.5236 rad, so the needle
			// points at 120 degrees where '0' is printed. Each 5 knots at Weight_Factor 1 adds
			// about one 30-degree label step. At boatSpeed 73.94 (two engines at 2000) it reaches
			// about 57 degrees, near '50'.
			e.Graphics.DrawLine(PEN_GUAGE_COLOR, (float)(speedometerArrowCenterX + speedometerDotLength / 2 * Math.Cos(displaySpeed + 1.57079633)), (float)(speedometerArrowCenterY + speedometerDotLength / 2 * Math.Sin(displaySpeed + 1.57079633)), (float)(speedometerArrowCenterX + speedometerDotLength * Math.Cos(displaySpeed + 1.57079633)), (float)(speedometerArrowCenterY + speedometerDotLength * Math.Sin(displaySpeed + 1.57079633)));
			// Dial dots of the speedometer
			for (int i = -60; i <= 270; i = (i + 30)) {
				// Skips the bottom 90-degree dot, where the 'Knots' caption goes; i jumps to 120,
				// and that dot is still drawn.
				if (i == 90) {
					i = (i + 30);
				}
				// Dots from −60 to 60, the 30–50 knot arc on the right, are red.
				if (i >= -60 && i <= 60) {
					e.Graphics.FillEllipse(LIGHT_RED, (float)(speedometerArrowCenterX - em_w + speedometerDotLength * Math.Cos(TO_RADIANS * i)), (float)(speedometerArrowCenterY - em_w + speedometerDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
				else {
					e.Graphics.FillEllipse(WHEEL_SHIFTER_COLOR, (float)(speedometerArrowCenterX - em_w + speedometerDotLength * Math.Cos(TO_RADIANS * i)), (float)(speedometerArrowCenterY - em_w + speedometerDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
				}
			}
			e.Graphics.DrawString("25", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(-Math.PI / 2)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(-Math.PI / 2)), sf);
			e.Graphics.DrawString("30", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(-Math.PI / 3)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(-Math.PI / 3)), sf);
			e.Graphics.DrawString("35", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(-Math.PI / 6)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(-Math.PI / 6)), sf);
			e.Graphics.DrawString("40", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(0 * Math.PI)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(0 * Math.PI)), sf);
			e.Graphics.DrawString("45", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(Math.PI / 6)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(Math.PI / 6)), sf);
			e.Graphics.DrawString("50", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(Math.PI / 3)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(Math.PI / 3)), sf);
			e.Graphics.DrawString("20", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(4 * Math.PI / 3)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(4 * Math.PI / 3)), sf);
			e.Graphics.DrawString("15", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(7 * Math.PI / 6)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(7 * Math.PI / 6)), sf);
			e.Graphics.DrawString("10", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(Math.PI)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(Math.PI)), sf);
			e.Graphics.DrawString("5", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(5 * Math.PI / 6)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(5 * Math.PI / 6)), sf);
			e.Graphics.DrawString("0", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.5 * speedometerDotLength * Math.Cos(2 * Math.PI / 3)), (float)(speedometerArrowCenterY + 1.5 * speedometerDotLength * Math.Sin(2 * Math.PI / 3)), sf);
			e.Graphics.DrawString("Knots", smallFont, (TEXT_COLOR), (float)(speedometerArrowCenterX + 1.7 * speedometerDotLength * Math.Cos(Math.PI / 2)), (float)(speedometerArrowCenterY + 1.7 * speedometerDotLength * Math.Sin(Math.PI / 2)), sf);
			// Readout |round(boatSpeed × 2/3 × Weight_Factor)|. With both engines idling forward
			// the speed settles at 6.74, shown as 4 knots.
			e.Graphics.DrawString(Math.Abs(Math.Round(boatSpeed * 2 / 3 * Weight_Factor)).ToString(), smallFont, (TEXT_COLOR), speedometerArrowCenterX, speedometerArrowCenterY, sf);
			sf.Dispose();
			//thrusters
			if (thrusters != "No Thrusters") {
				// The caption appears for any thruster string other than exactly 'No Thrusters'.
				e.Graphics.DrawString("Thrusters", mediumFont, (TEXT_COLOR), thrustersX - wp[11], thrustersY);
			}
			if (thrusters == "Bow and Stern Thrusters" || thrusters == "Bow only Thrusters") {
				e.Graphics.FillRectangle(INDICATOR_COLOR, thrustersX - wp[3], thrustersY - hp[1], wp[6], hp[2]);
				e.Graphics.DrawString("Bow", mediumFont, (TEXT_COLOR), thrustersX + wp[4], thrustersY - hp[2]);
				// Knob at the left, centre or right of the bar for L, N or R.
				switch (bowThruster) {
					case 'L':
						e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, thrustersX - wp[3], thrustersY - hp[1], wp[1], hp[2]);
						break;
					case 'N':
						e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, thrustersX - em_w, thrustersY - hp[1], wp[1], hp[2]);
						break;
					case 'R':
						e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, thrustersX + wp[2], thrustersY - hp[1], wp[1], hp[2]);
						break;
				}
			}
			if (thrusters == "Bow and Stern Thrusters" || thrusters == "Stern only Thrusters") {
				e.Graphics.FillRectangle(INDICATOR_COLOR, thrustersX - wp[3], thrustersY + hp[3], wp[6], hp[2]);
				e.Graphics.DrawString("Stern", mediumFont, (TEXT_COLOR), thrustersX + wp[4], thrustersY + hp[2]);
				switch (sternThruster) {
					case 'L':
						e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, thrustersX - wp[3], thrustersY + hp[3], wp[1], hp[2]);
						break;
					case 'N':
						e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, thrustersX - em_w, thrustersY + hp[3], wp[1], hp[2]);
						break;
					case 'R':
						e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, thrustersX + wp[2], thrustersY + hp[3], wp[1], hp[2]);
						break;
				}
			}
			// Rudder wheel: rim, hub, seven dots 45 degrees apart starting at rudderAngle − 45,
			// and four spokes through the centre. The eighth position, rudderAngle − 90, gets the
			// white marker instead, at the top of the wheel when rudderAngle is 0.
			e.Graphics.DrawEllipse(PEN_INDICATOR_COLOR, rudderWheelCenterX - wp[3], rudderWheelCenterY - wp[3], wp[6], wp[6]);
			e.Graphics.FillEllipse(INDICATOR_COLOR, rudderWheelCenterX - wp[1], rudderWheelCenterY - wp[1], wp[2], wp[2]);
			for (int i = rudderAngle - 45; i <= rudderAngle + 255; i += 45) {
				e.Graphics.FillEllipse(INDICATOR_COLOR, (float)(rudderWheelCenterX - em_w + rudderDotLength * Math.Cos(TO_RADIANS * i)), (float)(rudderWheelCenterY - em_w + rudderDotLength * Math.Sin(TO_RADIANS * i)), wp[1], wp[1]);
			}
			for (int i = rudderAngle - 90; i <= rudderAngle + 45; i += 45) {
				e.Graphics.DrawLine(PEN_INDICATOR_COLOR, (float)(rudderWheelCenterX + rudderDotLength * Math.Cos(TO_RADIANS * i)), (float)(rudderWheelCenterY + rudderDotLength * Math.Sin(TO_RADIANS * i)), (float)(rudderWheelCenterX + rudderDotLength * Math.Cos(TO_RADIANS * (i + 180))), (float)(rudderWheelCenterY + rudderDotLength * Math.Sin(TO_RADIANS * (i + 180))));
			}
			e.Graphics.FillEllipse(WHEEL_SHIFTER_COLOR, (float)(rudderWheelCenterX - em_w + rudderDotLength * Math.Cos(TO_RADIANS * (rudderAngle - 90))), (float)(rudderWheelCenterY - em_w + rudderDotLength * Math.Sin(TO_RADIANS * (rudderAngle - 90))), wp[1], wp[1]);
			// Integrated panel: one slot per engine with F at the top, N in the middle and R at
			// the bottom.
			if (CONTROLS == "Twin Engine Inboard with Integrated Controls" || CONTROLS == "Single Engine I/O with Integrated Controls") {
				e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 5], hp[throttleShifterHeightOffset - 18], wp[1], hp[34]);
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls") {
					e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 9], hp[throttleShifterHeightOffset - 18], wp[1], hp[34]);
				}
				e.Graphics.DrawString("Throttles/", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset - 3] - em_w / 2, hp[throttleShifterHeightOffset - 5]);
				e.Graphics.DrawString("Shifters", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset - 3] - em_w / 2, hp[throttleShifterHeightOffset - 1]);
				e.Graphics.DrawString("F", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 7] - 5 * em_w / 8, hp[throttleShifterHeightOffset - 19] + 3 * em_h / 2);
				e.Graphics.DrawString("N", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 7] - 5 * em_w / 8, hp[throttleShifterHeightOffset - 3] + 3 * em_h / 2);
				e.Graphics.DrawString("R", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 7] - 5 * em_w / 8, hp[throttleShifterHeightOffset + 13] + 3 * em_h / 2);
				e.Graphics.DrawString(leftThrottle.ToString(), largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 4], hp[throttleShifterHeightOffset - 21]);
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls") {
					e.Graphics.DrawString(rightThrottle.ToString(), largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 8], hp[throttleShifterHeightOffset - 21]);
				}
				switch (leftShifter) {
					case 'F':
						// Knob height follows the throttle. In F it rises hp[2] per 200 above 600
						// from hp[off − 4], so F2000 sits seven steps up; in R it falls from
						// hp[off] the same way. (leftThrottle − 600) / 200 is integer division.
						e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 4], hp[throttleShifterHeightOffset - 4] - (leftThrottle - 600) / 200 * hp[2], wp[3], hp[2]);
						break;
					case 'N':
						e.Graphics.FillRectangle(SHIFTER_NEUTRAL_COLOR, wp[throttleShifterWidthOffset + 4], hp[throttleShifterHeightOffset - 2], wp[3], hp[2]);
						break;
					case 'R':
						e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 4], hp[throttleShifterHeightOffset] + (leftThrottle - 600) / 200 * hp[2], wp[3], hp[2]);
						break;
				}
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls") {
					switch (rightShifter) {
						case 'F':
							e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 8], hp[throttleShifterHeightOffset - 4] - (rightThrottle - 600) / 200 * hp[2], wp[3], hp[2]);
							break;
						case 'N':
							e.Graphics.FillRectangle(SHIFTER_NEUTRAL_COLOR, wp[throttleShifterWidthOffset + 8], hp[throttleShifterHeightOffset - 2], wp[3], hp[2]);
							break;
						case 'R':
							e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 8], hp[throttleShifterHeightOffset] + (rightThrottle - 600) / 200 * hp[2], wp[3], hp[2]);
							break;
					}
				}
			}
			else if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" || CONTROLS == "Single Engine I/O with Separate Shifter/Throttle") {
				// Separate panel: per engine, a shifter slot with three fixed knob positions and a
				// throttle slot whose knob rises hp[2] + em_h per 200 above 600 from hp[off + 14].
				e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 5], hp[throttleShifterHeightOffset - 4], wp[1], hp[20]);
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
					e.Graphics.DrawString("Shifters", largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 4] + em_w, hp[throttleShifterHeightOffset - 10]);
					e.Graphics.DrawString("Throttles", largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 14], hp[throttleShifterHeightOffset - 10]);
				}
				else {
					e.Graphics.DrawString("Shifter", largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 2] + em_w, hp[throttleShifterHeightOffset - 10]);
					e.Graphics.DrawString("Throttle", largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 13], hp[throttleShifterHeightOffset - 10]);
				}
				e.Graphics.DrawString("F", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 7] - 5 * em_w / 8, hp[throttleShifterHeightOffset - 4] - em_h / 2);
				e.Graphics.DrawString("N", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 7] - 5 * em_w / 8, hp[throttleShifterHeightOffset + 5] - em_h / 2);
				e.Graphics.DrawString("R", mediumFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 7] - 5 * em_w / 8, hp[throttleShifterHeightOffset + 14] - em_h / 2);
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
					e.Graphics.DrawString("L", largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 5] - em_w / 2, hp[throttleShifterHeightOffset - 7]);
					e.Graphics.DrawString("R", largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 9] - em_w / 2, hp[throttleShifterHeightOffset - 7]);
					e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 9], hp[throttleShifterHeightOffset - 4], wp[1], hp[20]);
				}
				switch (leftShifter) {
					case 'F':
						e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 4], hp[throttleShifterHeightOffset - 4], wp[3], hp[2]);
						break;
					case 'N':
						e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, wp[throttleShifterWidthOffset + 4], hp[throttleShifterHeightOffset + 5], wp[3], hp[2]);
						break;
					case 'R':
						e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 4], hp[throttleShifterHeightOffset + 14], wp[3], hp[2]);
						break;
				}
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
					switch (rightShifter) {
						case 'F':
							e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 8], hp[throttleShifterHeightOffset - 4], wp[3], hp[2]);
							break;
						case 'N':
							e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, wp[throttleShifterWidthOffset + 8], hp[throttleShifterHeightOffset + 5], wp[3], hp[2]);
							break;
						case 'R':
							e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 8], hp[throttleShifterHeightOffset + 14], wp[3], hp[2]);
							break;
					}
				}
				e.Graphics.DrawString(leftThrottle.ToString(), largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 14], hp[throttleShifterHeightOffset - 7]);
				e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 15], hp[throttleShifterHeightOffset - 4], wp[1], hp[20]);
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
					e.Graphics.FillRectangle(INDICATOR_COLOR, wp[throttleShifterWidthOffset + 19], hp[throttleShifterHeightOffset - 4], wp[1], hp[20]);
					e.Graphics.DrawString(rightThrottle.ToString(), largeFont, TEXT_COLOR, wp[throttleShifterWidthOffset + 18], hp[throttleShifterHeightOffset - 7]);
					e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, wp[throttleShifterWidthOffset + 18], hp[throttleShifterHeightOffset + 14] - (rightThrottle - 600) / 200 * (hp[2] + em_h), wp[3], hp[2]);
				}
				// At 2000 the knob sits 7 × (hp[2] + em_h) above hp[off + 14], inside the top band
				// that handleEvent maps back to 2000.
				e.Graphics.FillRectangle(WHEEL_SHIFTER_COLOR, wp[throttleShifterWidthOffset + 14], hp[throttleShifterHeightOffset + 14] - (leftThrottle - 600) / 200 * (hp[2] + em_h), wp[3], hp[2]);
			}
		}
		// DRAW LINE PROCEDURE
		public void drawLines(PaintEventArgs e) {
			{
				// Starting the draw lines procedure. Changing this will mean the lines will display differently
				double lineLength;
				// Ties each occupied cleat to the boat and draws its line. A new cleat (connection
				// 'N') attaches to the nearest of six hull points A–F, or is emptied if even that
				// point is beyond MAX_LINE_LENGTH. A line whose lineLength still holds
				// MAX_LINE_LENGTH is measured now and keeps that length. It is drawn red while its
				// current distance stays within em_w of that length and black otherwise.
				Pen linePen;
				for (int i = 0; i < 3; i++) {
					// Empty slots have x and y of 0 and are skipped.
					if (cleats[i].xValue > 0 && cleats[i].yValue > 0) {
						if (cleats[i].connection == 'N') {
							// Distances to A (one length at heading − π − 0.8), B (0.9 at heading
							// + 1), C (2.0 at heading + 0.4) and their mirrors D, E, F are
							// compared in order. A later point wins only when it is strictly
							// closer.
							lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI - 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI - 0.8))), 2)));
							cleats[i].connection = 'A';
							if (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1))), 2))) < lineLength) {
								lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1))), 2)));
								cleats[i].connection = 'B';
							}
							if (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading + 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4))), 2))) < lineLength) {
								lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading + 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4))), 2)));
								cleats[i].connection = 'C';
							}
							if (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI + 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI + 0.8))), 2))) < lineLength) {
								lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI + 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI + 0.8))), 2)));
								cleats[i].connection = 'D';
							}
							if (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1))), 2))) < lineLength) {
								lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1))), 2)));
								cleats[i].connection = 'E';
							}
							if (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4))), 2))) < lineLength) {
								lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4))), 2)));
								cleats[i].connection = 'F';
							}
							// On a 1920-wide client MAX_LINE_LENGTH is 134 px, so a cleat clicked
							// more than 134 px from every attachment point is released again at
							// this paint.
							if (lineLength > MAX_LINE_LENGTH) {
								cleats[i].xValue = 0;
								cleats[i].yValue = 0;
								cleats[i].lineLength = MAX_LINE_LENGTH;
								cleats[i].connection = 'N';
							}
						}
						// A–C and D–F are handled in two switches with the same pattern; the pull
						// code in TimerExpired splits them the same way.
						if (cleats[i].connection != 0) {
							switch (cleats[i].connection) {
								case 'A':
									// The first paint after tying records the current distance as
									// the line's fixed length.
									if (cleats[i].lineLength == MAX_LINE_LENGTH) {
										cleats[i].lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI - 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI - 0.8))), 2)));
										linePen = PEN_TAUT_LINE_COLOR;
									}
									// Taut means the current distance differs from the tied length
									// by less than em_w.
									if (Math.Abs((cleats[i].lineLength - (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI - 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI - 0.8))), 2)))))) < em_w) {
										linePen = PEN_TAUT_LINE_COLOR;
									}
									else {
										linePen = PEN_SLACK_LINE_COLOR;
									}
									e.Graphics.DrawLine(linePen, (float)(boatX - boatLength * Math.Cos(boatHeading - Math.PI - 0.8)), (float)(boatY - boatLength * Math.Sin(boatHeading - Math.PI - 0.8)), cleats[i].xValue, cleats[i].yValue);
									break;
								case 'B':
									if (cleats[i].lineLength == MAX_LINE_LENGTH) {
										cleats[i].lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1))), 2)));
										linePen = PEN_TAUT_LINE_COLOR;
									}
									if (Math.Abs((cleats[i].lineLength - (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1))), 2)))))) < em_w) {
										linePen = PEN_TAUT_LINE_COLOR;
									}
									else {
										linePen = PEN_SLACK_LINE_COLOR;
									}
									e.Graphics.DrawLine(linePen, (float)(boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1)), (float)(boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1)), cleats[i].xValue, cleats[i].yValue);
									break;

								case 'C':
									if (cleats[i].lineLength == MAX_LINE_LENGTH) {
										cleats[i].lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2f * Math.Cos(boatHeading + 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4))), 2)));
										linePen = PEN_TAUT_LINE_COLOR;
									}
									if (Math.Abs((cleats[i].lineLength - (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2f * Math.Cos(boatHeading + 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4))), 2)))))) < em_w) {
										linePen = PEN_TAUT_LINE_COLOR;
									}
									else {
										linePen = PEN_SLACK_LINE_COLOR;
									}
									e.Graphics.DrawLine(linePen, (float)(boatX - boatLength * 2.0f * Math.Cos(boatHeading + 0.4)), (float)(boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4)), cleats[i].xValue, cleats[i].yValue);
									break;
							}
						}
						if (cleats[i].connection != 0) {
							switch (cleats[i].connection) {
								case 'D':
									if (cleats[i].lineLength == MAX_LINE_LENGTH) {
										cleats[i].lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI + 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI + 0.8))), 2)));
										linePen = PEN_TAUT_LINE_COLOR;
									}
									if (Math.Abs((cleats[i].lineLength - (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI + 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI + 0.8))), 2)))))) < em_w) {
										linePen = PEN_TAUT_LINE_COLOR;
									}
									else {
										linePen = PEN_SLACK_LINE_COLOR;
									}
									// D is measured at heading − π + 0.8 and drawn from heading +
									// π + 0.8; the two angles differ by 2π and give the same
									// point.
									e.Graphics.DrawLine(linePen, (float)(boatX - boatLength * Math.Cos(boatHeading + Math.PI + 0.8)), (float)(boatY - boatLength * Math.Sin(boatHeading + Math.PI + 0.8)), cleats[i].xValue, cleats[i].yValue);
									break;
								case 'E':
									if (cleats[i].lineLength == MAX_LINE_LENGTH) {
										cleats[i].lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1))), 2)));
										linePen = PEN_TAUT_LINE_COLOR;
									}
									if (Math.Abs((cleats[i].lineLength - (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1))), 2)))))) < em_w) {
										linePen = PEN_TAUT_LINE_COLOR;
									}
									else {
										linePen = PEN_SLACK_LINE_COLOR;
									}
									e.Graphics.DrawLine(linePen, (float)(boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1)), (float)(boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1)), cleats[i].xValue, cleats[i].yValue);
									break;

								case 'F':
									if (cleats[i].lineLength == MAX_LINE_LENGTH) {
										cleats[i].lineLength = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4))), 2)));
									}
									if (Math.Abs((cleats[i].lineLength - (Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4))), 2)))))) < em_w) {
										linePen = PEN_TAUT_LINE_COLOR;
									}
									else {
										linePen = PEN_SLACK_LINE_COLOR;
									}
									e.Graphics.DrawLine(linePen, (float)(boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4)), (float)(boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4)), cleats[i].xValue, cleats[i].yValue);
									break;
							}
						}
					}
				}
			}
		}

		//MOUSE DOWN PROCEDURE
		private void mouseDownResponse(object sender, MouseEventArgs e) {
			// Only the first press counts until release. handleEvent runs before isMouseDown is
			// set, so its click-only actions (Run/Stop and cleats) see false on this call and are
			// skipped on later drag calls.
			if (!isMouseDown) {
				mouseX = e.X;
				mouseY = e.Y;
				handleEvent();
				isMouseDown = true;
			}
		}

		//MOUSE MOVED PROCEDURE
		private void mouseMovedResponse(object sender, MouseEventArgs e) {
			// While dragging, handleEvent runs again only over the water area (wp[5]…wp[70],
			// hp[25]…hp[75]) or the right-hand panel (wp[75]…wp[99], hp[25]…hp[99]), so the boat,
			// levers and wheel follow the pointer there.
			if (isMouseDown) {
				mouseX = e.X;
				mouseY = e.Y;
				if ((mouseX >= wp[5] && mouseX <= wp[70] && mouseY >= hp[25] && mouseY <= hp[75]) || (mouseX >= wp[75] && mouseX <= wp[99] && mouseY >= hp[25] && mouseY <= hp[99])) {
					handleEvent();
				}
			}
		}

		//MOUSE UP PROCEDURE
		private void mouseUpResponse(object sender, MouseEventArgs e) {
			// Release ends the drag and returns both thrusters to neutral, so a clicked thruster
			// pushes only while the button is held.
			isMouseDown = false;
			sternThruster = 'N';
			bowThruster = 'N';
		}

		//HANDLE MOUSE DOWN AND MOUSE MOVED PROCEDURE
		private void handleEvent() {
			// Move boat on exercise by dragging
			if (!running && mouseX >= boatX - wp[5] && mouseX <= boatX + wp[5] && mouseY >= boatY - hp[5] && mouseY <= boatY + hp[5]) {
				// While stopped, a press within ±wp[5] by ±hp[5] of the boat moves its centre to
				// the pointer; drag calls repeat this, so the boat follows the mouse.
				boatX = mouseX;
				boatY = mouseY;
			}
			// In Man Overboard, a click in the water area sets the swimmer's drift target.
			if (docks == "Man Overboard" && mouseX >= wp[5] && mouseX <= wp[95] && mouseY >= hp[5] && mouseY <= hp[55]) {
				manOverboardDestinationX = mouseX;
				manOverboardDestinationY = mouseY;
			}
			// Exit button
			if (mouseX >= wp[90] && mouseX <= wp[98] && mouseY >= hp[buttonsOffsetHeight] && mouseY <= hp[68]) {
				// This box covers the second dashboard ellipse, so a press there closes the form.
				Close();
			}
			// Stop button starts/stops the animation
			if (!isMouseDown && mouseX >= wp[buttonsOffsetWidth] && mouseX <= wp[buttonsOffsetWidth] + wp[8] && mouseY >= hp[buttonsOffsetHeight] && mouseY <= hp[68]) {
				// Toggles on the press only, because drag calls see isMouseDown true.
				running = !running;
			}
			// Throttle/Shifter for the Left Engine
			if (CONTROLS == "Twin Engine Inboard with Integrated Controls" || CONTROLS == "Single Engine I/O with Integrated Controls") {
				// Integrated lever hit test. The neutral band is hp[off − 1]…hp[off + 1] shifted
				// up by em_h. Above it lie seven forward bands and below it seven reverse bands,
				// each hp[2] tall.
				if (mouseX >= wp[throttleShifterWidthOffset + 4] && mouseX < wp[throttleShifterWidthOffset + 8] && mouseY >= hp[throttleShifterHeightOffset - 1] - em_h && mouseY <= hp[throttleShifterHeightOffset + 1] - em_h) {
					leftThrottle = 600;
					leftShifter = 'N';
				}
				if (mouseX >= wp[throttleShifterWidthOffset + 4] && mouseX < wp[throttleShifterWidthOffset + 8] && mouseY >= hp[throttleShifterHeightOffset - 17] - em_h && mouseY < hp[throttleShifterHeightOffset - 1] - em_h) {
					leftShifter = 'F';
					// Band j (0, 2, …, 14) counted from the top maps to 2000 − 100 j, so the top
					// band gives 2000 and the band next to neutral gives 600. With off = 82 the
					// top band starts at hp[65] − em_h.
					for (int j = 0; j <= 14; j = j + 2) {
						if (mouseY >= hp[throttleShifterHeightOffset + j - 17] - em_h && mouseY < hp[throttleShifterHeightOffset + j - 15] - em_h) {
							leftThrottle = 2000 - 100 * j;
						}
					}
				}
				if (mouseX >= wp[throttleShifterWidthOffset + 4] && mouseX < wp[throttleShifterWidthOffset + 8] && mouseY > hp[throttleShifterHeightOffset + 1] - em_h && mouseY <= hp[throttleShifterHeightOffset + 17] - em_h) {
					leftShifter = 'R';
					// Reverse bands count down from neutral: j = 0 gives 600, and j = 14 at the
					// bottom gives 2000.
					for (int j = 0; j <= 14; j = j + 2) {
						if (mouseY > hp[throttleShifterHeightOffset + j + 1] - em_h && mouseY <= hp[throttleShifterHeightOffset + j + 3] - em_h) {
							leftThrottle = 600 + 100 * j;
						}
					}
				}
				// Throttle/Shifter for the Right Engine (only for Twin Engine Inboard Controls)
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls" && mouseX >= wp[throttleShifterWidthOffset + 8] && mouseX <= wp[throttleShifterWidthOffset + 11] && mouseY >= hp[throttleShifterHeightOffset - 1] - em_h && mouseY <= hp[throttleShifterHeightOffset + 1] - em_h) {
					// Right lever, twin integrated only, in the column wp[off + 8]…wp[off + 11].
					rightThrottle = 600;
					rightShifter = 'N';
				}
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls" && mouseX >= wp[throttleShifterWidthOffset + 8] && mouseX <= wp[throttleShifterWidthOffset + 11] && mouseY >= hp[throttleShifterHeightOffset - 17] - em_h && mouseY < hp[throttleShifterHeightOffset - 1] - em_h) {
					rightShifter = 'F';
					for (int j = 0; j <= 14; j = j + 2) {
						if (mouseY >= hp[throttleShifterHeightOffset + j - 17] - em_h && mouseY < hp[throttleShifterHeightOffset + j - 15] - em_h) {
							rightThrottle = 2000 - 100 * j;
						}
					}
				}
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls" && mouseX >= wp[throttleShifterWidthOffset + 8] && mouseX <= wp[throttleShifterWidthOffset + 11] && mouseY > hp[throttleShifterHeightOffset + 1] - em_h && mouseY <= hp[throttleShifterHeightOffset + 17] - em_h) {
					rightShifter = 'R';
					for (int j = 0; j <= 14; j = j + 2) {
						if (mouseY > hp[throttleShifterHeightOffset + j + 1] - em_h && mouseY <= hp[throttleShifterHeightOffset + j + 3] - em_h) {
							rightThrottle = 600 + 100 * j;
						}
					}
				}
			}
			else if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" || CONTROLS == "Single Engine I/O with Separate Shifter/Throttle") {
				// Separate shifter: three click zones set F, N or R directly and leave the
				// throttle unchanged.
				if (mouseX >= wp[throttleShifterWidthOffset + 4] && mouseX < wp[throttleShifterWidthOffset + 8] && mouseY >= hp[throttleShifterHeightOffset - 6] && mouseY <= hp[throttleShifterHeightOffset]) {
					leftShifter = 'F';
				}
				if (mouseX >= wp[throttleShifterWidthOffset + 4] && mouseX < wp[throttleShifterWidthOffset + 8] && mouseY >= hp[throttleShifterHeightOffset + 3] && mouseY <= hp[throttleShifterHeightOffset + 9]) {
					leftShifter = 'N';
				}
				if (mouseX >= wp[throttleShifterWidthOffset + 4] && mouseX < wp[throttleShifterWidthOffset + 8] && mouseY >= hp[throttleShifterHeightOffset + 12] && mouseY <= hp[throttleShifterHeightOffset + 16]) {
					leftShifter = 'R';
				}
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" && mouseX >= wp[throttleShifterWidthOffset + 8] && mouseX <= wp[throttleShifterWidthOffset + 11] && mouseY >= hp[throttleShifterHeightOffset - 16] && mouseY <= hp[throttleShifterHeightOffset]) {
					rightShifter = 'F';
				}
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" && mouseX >= wp[throttleShifterWidthOffset + 8] && mouseX <= wp[throttleShifterWidthOffset + 11] && mouseY >= hp[throttleShifterHeightOffset + 3] && mouseY <= hp[throttleShifterHeightOffset + 9]) {
					rightShifter = 'N';
				}
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" && mouseX >= wp[throttleShifterWidthOffset + 8] && mouseX <= wp[throttleShifterWidthOffset + 11] && mouseY >= hp[throttleShifterHeightOffset + 12] && mouseY <= hp[throttleShifterHeightOffset + 16]) {
					rightShifter = 'R';
				}
				// Left throttle slot: eight bands, each stepping down hp[2] + em_h, matching the
				// knob drawing.
				if (mouseX >= wp[throttleShifterWidthOffset + 14] && mouseX < wp[throttleShifterWidthOffset + 18] && mouseY >= hp[throttleShifterHeightOffset - 6] && mouseY <= hp[throttleShifterHeightOffset + 16]) {
					// i walks rows off, off + 2, … while j counts down from 8. Band i spans hp[i]
					// − j·em_h to hp[i + 2] − (j − 1)·em_h and sets 2000 − 100 (i − off), so the
					// top band gives 2000 and each lower band 200 less.
					int i = throttleShifterHeightOffset;
					int j = 8;
					while (i <= throttleShifterHeightOffset + 16) {
						if (mouseY >= hp[i] - j * em_h && mouseY < hp[i + 2] - (j - 1) * em_h) {
							leftThrottle = 2000 - 100 * (i - throttleShifterHeightOffset);
						}
						i = i + 2;
						j = j - 1;
					}
				}
				if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles" && mouseX >= wp[throttleShifterWidthOffset + 18] && mouseX <= wp[throttleShifterWidthOffset + 21] && mouseY >= hp[throttleShifterHeightOffset - 6] && mouseY <= hp[throttleShifterHeightOffset + 16]) {
					int i = throttleShifterHeightOffset;
					int j = 8;
					while (i <= throttleShifterHeightOffset + 16) {
						if (mouseY >= hp[i] - j * em_h && mouseY < hp[i + 2] - (j - 1) * em_h) {
							rightThrottle = 2000 - 100 * (i - throttleShifterHeightOffset);
						}
						i = i + 2;
						j = j - 1;
					}
				}
			}
			// control bow and stern thrusters
			if (thrusters == "Bow and Stern Thrusters" || thrusters == "Bow only Thrusters") {
				// Bow thruster bar: the left part sets L, the middle N and the right R.
				// mouseUpResponse returns it to N.
				if (mouseX >= thrustersX - wp[4] && mouseX <= thrustersX - wp[1] && mouseY >= thrustersY - hp[2] && mouseY <= thrustersY + hp[2]) {
					bowThruster = 'L';
				}
				if (mouseX > thrustersX - wp[1] && mouseX <= thrustersX + wp[1] && mouseY >= thrustersY - hp[2] && mouseY <= thrustersY + hp[2]) {
					bowThruster = 'N';
				}
				if (mouseX > thrustersX + wp[1] && mouseX <= thrustersX + wp[4] && mouseY >= thrustersY - hp[2] && mouseY <= thrustersY + hp[2]) {
					bowThruster = 'R';
				}
			}
			if (thrusters == "Bow and Stern Thrusters" || thrusters == "Stern only Thrusters") {
				// Stern thruster bar, between hp[1] and hp[4] below thrustersY.
				if (mouseX >= thrustersX - wp[4] && mouseX <= thrustersX - wp[1] && mouseY >= thrustersY + hp[1] && mouseY <= thrustersY + hp[4]) {
					sternThruster = 'L';
				}
				if (mouseX >= thrustersX - wp[1] && mouseX <= thrustersX + wp[1] && mouseY >= thrustersY + hp[1] && mouseY <= thrustersY + hp[4]) {
					sternThruster = 'N';
				}
				if (mouseX >= thrustersX + wp[1] && mouseX <= thrustersX + wp[4] && mouseY >= thrustersY + hp[1] && mouseY <= thrustersY + hp[4]) {
					sternThruster = 'R';
				}
			}
			// configure cleats/pier posts/ship mooring posts
			for (int i = 0; i < numberOfWidePiers; i++) {
				// Cleat toggles on piers, on the press only. Row j of every pier uses cleat slot
				// j, so at most three lines exist. If slot j is already tied anywhere, clicking
				// any row-j cleat empties it instead of tying a new one.
				if ((widePiers[i].xValueLowerRight - widePiers[i].xValueUpperLeft) < (widePiers[i].yValueLowerRight - widePiers[i].yValueUpperLeft)) {
					for (int j = 0; j < 3; j++) {
						if (!isMouseDown && mouseX >= widePiers[i].xValueUpperLeft + em_w / 2 && mouseX <= widePiers[i].xValueUpperLeft + wp[1] + em_w / 2 && mouseY >= widePiers[i].yValueUpperLeft + hp[j * 7 + 3] + em_h / 4 && mouseY <= widePiers[i].yValueUpperLeft + hp[j * 7 + 3] + hp[2] + em_h) {
							// Toggle: an empty slot takes this cleat's point, the unmeasured
							// length and 'N'; a filled slot is emptied, which unties its line.
							if (cleats[j].xValue == 0) {
								cleats[j].xValue = widePiers[i].xValueUpperLeft + 3 * em_w / 2;
								cleats[j].yValue = widePiers[i].yValueUpperLeft + hp[j * 7 + 4] + em_h / 4;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
							else {
								cleats[j].xValue = 0;
								cleats[j].yValue = 0;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
						}
						if (!isMouseDown && mouseX >= widePiers[i].xValueUpperLeft + wp[1] + em_w && mouseX <= widePiers[i].xValueUpperLeft + wp[2] + em_w && mouseY >= widePiers[i].yValueUpperLeft + hp[j * 7 + 3] + em_h / 4 && mouseY <= widePiers[i].yValueUpperLeft + hp[j * 7 + 3] + hp[2] + em_h) {
							if (cleats[j].xValue == 0) {
								cleats[j].xValue = widePiers[i].xValueUpperLeft + wp[2] + em_w / 2;
								cleats[j].yValue = widePiers[i].yValueUpperLeft + hp[j * 7 + 4] + em_h / 4;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
							else {
								cleats[j].xValue = 0;
								cleats[j].yValue = 0;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
						}
					}
				}
				else {
					for (int j = 0; j < 3; j++) {
						// Horizontal piers: the three cleat spots sit across at wp[3 j], on an
						// upper and a lower row.
						if (!isMouseDown && mouseX >= widePiers[i].xValueUpperLeft + wp[3 * j] + 5 * em_w / 2 && mouseX <= widePiers[i].xValueUpperLeft + wp[3 * j] + em_w + wp[2] && mouseY >= widePiers[i].yValueUpperLeft + hp[1] && mouseY <= widePiers[i].yValueUpperLeft + hp[2]) {
							if (cleats[j].xValue == 0) {
								cleats[j].xValue = widePiers[i].xValueUpperLeft + wp[3 * j] + 4 * em_w;
								cleats[j].yValue = widePiers[i].yValueUpperLeft + 12 * em_h / 4;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
							else {
								cleats[j].xValue = 0;
								cleats[j].yValue = 0;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
						}
						if (!isMouseDown && mouseX >= widePiers[i].xValueUpperLeft + wp[3 * j] + 5 * em_w / 2 && mouseX <= widePiers[i].xValueUpperLeft + wp[3 * j] + em_w + wp[2] && mouseY >= widePiers[i].yValueUpperLeft + hp[1] + 20 * em_h / 4 && mouseY <= widePiers[i].yValueUpperLeft + hp[2] + 20 * em_h / 4) {
							if (cleats[j].xValue == 0) {
								cleats[j].xValue = widePiers[i].xValueUpperLeft + wp[3 * j] + 4 * em_w;
								cleats[j].yValue = widePiers[i].yValueUpperLeft + 12 * em_h / 4;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
							else {
								cleats[j].xValue = 0;
								cleats[j].yValue = 0;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
						}
					}
				}
			}
			for (int i = 0; i < numberOfNarrowPiers; i++) {
				// Narrow piers have one column or row of cleat spots and use the same slot rule.
				if (narrowPiers[i].xValueLowerRight - narrowPiers[i].xValueUpperLeft < narrowPiers[i].yValueLowerRight - narrowPiers[i].yValueUpperLeft) {
					for (int j = 0; j < 3; j++) {
						if (!isMouseDown && mouseX >= narrowPiers[i].xValueUpperLeft + em_w / 2 && mouseX <= narrowPiers[i].xValueUpperLeft + wp[1] + em_w / 2 && mouseY >= narrowPiers[i].yValueUpperLeft + hp[j * 7 + 3] + em_h / 4 && mouseY <= narrowPiers[i].yValueUpperLeft + hp[j * 7 + 3] + hp[2] + em_h) {
							if (cleats[j].xValue == 0) {
								cleats[j].xValue = narrowPiers[i].xValueUpperLeft + 3 * em_w / 2;
								cleats[j].yValue = narrowPiers[i].yValueUpperLeft + hp[j * 7 + 4] + em_h / 4;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
							else {
								cleats[j].xValue = 0;
								cleats[j].yValue = 0;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
						}
					}
				}
				else {
					for (int j = 0; j < 3; j++) {
						if (!isMouseDown && mouseX >= narrowPiers[i].xValueUpperLeft + wp[3 * j] + 5 * em_w / 2 && mouseX <= narrowPiers[i].xValueUpperLeft + wp[3 * j] + em_w + wp[2] && mouseY >= narrowPiers[i].yValueUpperLeft + hp[1] && mouseY <= narrowPiers[i].yValueUpperLeft + hp[2]) {
							if (cleats[j].xValue == 0) {
								cleats[j].xValue = narrowPiers[i].xValueUpperLeft + wp[3 * j] + 4 * em_w;
								cleats[j].yValue = narrowPiers[i].yValueUpperLeft + 12 * em_h / 4;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
							else {
								cleats[j].xValue = 0;
								cleats[j].yValue = 0;
								cleats[j].lineLength = MAX_LINE_LENGTH;
								cleats[j].connection = 'N';
							}
						}
					}
				}
			}
			for (int i = 0; i < numberOfPoles; i++) {
				if (!isMouseDown && mouseX >= poles[i].xValue - em_w && mouseX <= poles[i].xValue + em_w && mouseY >= poles[i].yValue - em_w && mouseY <= poles[i].yValue + em_w) {
					// Poles share slots 0 and 1 by index parity, so poles 0, 2, 4 and 6 all
					// compete for slot 0.
					if (cleats[i % 2].xValue == 0) {
						cleats[i % 2].xValue = poles[i].xValue;
						cleats[i % 2].yValue = poles[i].yValue;
						cleats[i % 2].lineLength = MAX_LINE_LENGTH;
						cleats[i % 2].connection = 'N';
					}
					else {
						cleats[i % 2].xValue = 0;
						cleats[i % 2].yValue = 0;
						cleats[i % 2].lineLength = MAX_LINE_LENGTH;
						cleats[i % 2].connection = 'N';
					}
				}
			}
			// rudder wheel control
			for (int i = -250; i <= windWaterHeightOffset; i += 5) {
				// Tests points every 5 degrees on the wheel ring from −250 to 80 and sets
				// rudderAngle = i + 85, giving the range −165…165. The marker, drawn at
				// rudderAngle − 90, lands 5 degrees short of the clicked point. A later matching
				// angle overwrites an earlier one.
				if (mouseX > rudderWheelCenterX + rudderDotLength * Math.Cos(TO_RADIANS * i) - wp[1] && mouseX < rudderWheelCenterX + rudderDotLength * Math.Cos(TO_RADIANS * i) + wp[1] && mouseY > rudderWheelCenterY + rudderDotLength * Math.Sin(TO_RADIANS * i) - wp[1] && mouseY < rudderWheelCenterY + rudderDotLength * Math.Sin(TO_RADIANS * i) + wp[1]) {
					rudderAngle = (i + 85);
				}
			}
			// wind/water selection
			if (mouseX > wp[10] && mouseX < wp[12] && mouseY > hp[72] && mouseY < hp[74]) {
				// Clicks on the selector bar switch the arrow buttons between wind and water.
				windWaterSelector = 'I';
			}
			if (mouseX > wp[13] && mouseX < wp[15] && mouseY > hp[72] && mouseY < hp[74]) {
				windWaterSelector = 'A';
			}
			// water up
			if (mouseX > waterArrowCenterX - wp[7] + waterArrowLength * Math.Cos(Math.PI / 2) && mouseX < waterArrowCenterX - wp[7] + waterArrowLength * Math.Cos(Math.PI / 2) + wp[1] && mouseY > waterArrowCenterY - em_h + waterArrowLength * Math.Sin(Math.PI / 2) && mouseY < waterArrowCenterY - em_h + waterArrowLength * Math.Sin(Math.PI / 2) + hp[3]) {
				// Lower triangle: decreases the selected base speed, floored at 0, and copies it
				// to the shown speed at once.
				switch (windWaterSelector) {
					case 'I':
						if (baseWindSpeed > 0) {
							baseWindSpeed--;
						}
						windSpeed = baseWindSpeed;
						break;
					case 'A':
						if (baseWaterSpeed > 0) {
							baseWaterSpeed--;
						}
						waterSpeed = baseWaterSpeed;
						break;
				}
			}
			// water down
			if (mouseX > waterArrowCenterX - wp[7] + waterArrowLength * Math.Cos(4.71238898038469) && mouseX < waterArrowCenterX - wp[7] + waterArrowLength * Math.Cos(4.71238898038469) + wp[1] && mouseY > waterArrowCenterY + hp[2] - em_h + waterArrowLength * Math.Sin(4.71238898038469) && mouseY < waterArrowCenterY + hp[2] - em_h + waterArrowLength * Math.Sin(4.71238898038469) + hp[3]) {
				// Upper triangle: increases the selected base speed with no upper limit.
				switch (windWaterSelector) {
					case 'I':
						baseWindSpeed++;
						windSpeed = baseWindSpeed;
						break;
					case 'A':
						baseWaterSpeed++;
						waterSpeed = baseWaterSpeed;
						break;
				}
			}
			// water left
			if (mouseX > waterArrowCenterX - wp[7] + waterArrowLength * Math.Cos(Math.PI) && mouseX < waterArrowCenterX - wp[7] + waterArrowLength * Math.Cos(Math.PI) + wp[2] && mouseY > waterArrowCenterY + hp[1] + waterArrowLength * Math.Sin(Math.PI) && mouseY < waterArrowCenterY + hp[1] + waterArrowLength * Math.Sin(Math.PI) + hp[2]) {
				// Left triangle turns the selected direction by −5 degrees. Directions are not
				// wrapped; cos and sin accept any angle.
				switch (windWaterSelector) {
					case 'I':
						windDirection = windDirection - 5;
						break;
					case 'A':
						waterDirection = waterDirection - 5;
						break;
				}
			}
			// water right
			if (mouseX > waterArrowCenterX - wp[8] + waterArrowLength * Math.Cos(0 * Math.PI) && mouseX < waterArrowCenterX - wp[8] + waterArrowLength * Math.Cos(0 * Math.PI) + wp[2] && mouseY > waterArrowCenterY + hp[1] + waterArrowLength * Math.Sin(0 * Math.PI) && mouseY < waterArrowCenterY + hp[1] + waterArrowLength * Math.Sin(0 * Math.PI) + hp[2]) {
				// Right triangle turns the selected direction by +5 degrees.
				switch (windWaterSelector) {
					case 'I':
						windDirection = windDirection + 5;
						break;
					case 'A':
						waterDirection = waterDirection + 5;
						break;
				}
			}
		}

		/// <summary>
		/// Load handler. It loads the images, reads settings.txt, builds the percentage tables and
		/// em units, resets wakes and cleats, builds the chosen layout, sizes the fonts and places
		/// every instrument. Paint, the input handlers and the physics all index what it fills
		/// here.
		/// </summary>
		private void Initialize_Parameters(object sender, EventArgs e) {
			// Each image is read through a stream and copied into a new Bitmap, so the file can
			// close when the using block ends. A missing file throws here.
			using (Stream strm = System.IO.File.Open(@"./activeBoat.png", FileMode.Open)) {
				Image img = Image.FromStream(strm);
				boatImage = new Bitmap(img);
				img.Dispose();
			}
			using (Stream strm = System.IO.File.Open(@"./water.png", FileMode.Open)) {
				Image img = Image.FromStream(strm);
				waterImage = new Bitmap(img);
				img.Dispose();
			}
			using (Stream strm = System.IO.File.Open(@"./dashboard.png", FileMode.Open)) {
				Image img = Image.FromStream(strm);
				dashboardImage = new Bitmap(img);
				img.Dispose();
			}
			using (Stream strm = System.IO.File.Open(@"./dock.png", FileMode.Open)) {
				Image img = Image.FromStream(strm);
				dockImage = new System.Drawing.Bitmap(img);
				img.Dispose();
			}
			// settings.txt has nine lines in fixed order: controls, layout, thrusters, water
			// speed, water direction, wind speed, wind direction, displacement, gusts.
			using (StreamReader sr = new StreamReader("settings.txt")) {
				CONTROLS = sr.ReadLine();
				docks = sr.ReadLine();
				thrusters = sr.ReadLine();
				// int.Parse throws on a non-numeric line or on a missing line, which ReadLine
				// returns as null.
				baseWaterSpeed = int.Parse(sr.ReadLine());
				waterSpeed = baseWaterSpeed;
				// Compass names map to degrees: North = 180, and each step clockwise adds 45. An
				// unknown name leaves the field at 0, the same as South.
				switch (sr.ReadLine()) {
					case "North":
						waterDirection = 180;
						break;
					case "Northeast":
						waterDirection = 225;
						break;
					case "East":
						waterDirection = 270;
						break;
					case "Southeast":
						waterDirection = 315;
						break;
					case "South":
						waterDirection = 0;
						break;
					case "Southwest":
						waterDirection = 45;
						break;
					case "West":
						waterDirection = 90;
						break;
					case "Northwest":
						waterDirection = 135;
						break;
				}
				baseWindSpeed = int.Parse(sr.ReadLine());
				windSpeed = baseWindSpeed;
				switch (sr.ReadLine()) {
					case "North":
						windDirection = 180;
						break;
					case "Northeast":
						windDirection = 225;
						break;
					case "East":
						windDirection = 270;
						break;
					case "Southeast":
						windDirection = 315;
						break;
					case "South":
						windDirection = 0;
						break;
					case "Southwest":
						windDirection = 45;
						break;
					case "West":
						windDirection = 90;
						break;
					case "Northwest":
						windDirection = 135;
						break;
				}
				// Unknown displacement text leaves Weight_Factor at 1.
				switch (sr.ReadLine()) {
					case "Low Displacement (5 to 15 tons)":
						Weight_Factor = 1;
						break;
					case "Medium Displacement (16 to 40 tons)":
						Weight_Factor = 0.75;
						break;
					case "High Displacement (41 to 60 tons)":
						Weight_Factor = 0.5;
						break;
				}
				// Unknown gust text leaves gusts off.
				switch (sr.ReadLine()) {
					case "Wind Gust Off":
						gusts = false;
						break;
					case "Wind Gust On":
						gusts = true;
						break;
				}
				sr.Close();
			}
			// Everything below derives from the client size. Example 1920 × 1080: em_w = 9, em_h =
			// 5, wp[5] = 96, hp[40] = 432.
			maxWidth = ClientSize.Width;
			maxHeight = ClientSize.Height;
			em_w = maxWidth / 200;
			em_h = maxHeight / 200;
			for (int i = 0; i <= 100; i = (i + 1)) {
				wp[i] = maxWidth * i / 100;
			}
			for (int i = 0; i <= 100; i = (i + 1)) {
				hp[i] = maxHeight * i / 100;
			}
			// wp[7], which is 134 px on a 1920-wide client.
			MAX_LINE_LENGTH = wp[7];
			// Fresh wake entries with zero radius and zero increment, so nothing is drawn until a
			// spawn gives a slot an increment.
			for (int i = 0; i < 20; i++) {
				portWake[i] = new WAKE();
				portWake[i].xValue = 0;
				portWake[i].yValue = 0;
				portWake[i].angle = 0;
				portWake[i].counter = 0;
				portWake[i].radius = 0;
				portWake[i].radiusIncrement = 0;
				starWake[i] = new WAKE();
				starWake[i].xValue = 0;
				starWake[i].yValue = 0;
				starWake[i].angle = 0;
				starWake[i].counter = 0;
				starWake[i].radius = 0;
				starWake[i].radiusIncrement = 0;
				bowWake[i] = new WAKE();
				bowWake[i].xValue = 0;
				bowWake[i].yValue = 0;
				bowWake[i].angle = 0;
				bowWake[i].counter = 0;
				bowWake[i].radius = 0;
				bowWake[i].radiusIncrement = 0;
				sternWake[i] = new WAKE();
				sternWake[i].xValue = 0;
				sternWake[i].yValue = 0;
				sternWake[i].angle = 0;
				sternWake[i].counter = 0;
				sternWake[i].radius = 0;
				sternWake[i].radiusIncrement = 0;
			}
			wakePointer = 0;
			// North-facing layout: five wide piers hanging from the top dock, eight narrow piers
			// of which only the first is painted, eleven moored boats and three poles. The boat
			// starts at wp[5], hp[35].
			if (docks == "North Facing Dock Configuration") {
				boatX = wp[5];
				boatY = hp[35];
				oldX = boatX;
				oldY = boatY;
				numberOfWidePiers = 5;
				for (int i = 0; i < numberOfWidePiers; i++) {
					widePiers[i] = new PIERS();
				}
				widePiers[0].xValueUpperLeft = wp[14];
				widePiers[0].yValueUpperLeft = hp[3] - em_h;
				widePiers[0].xValueLowerRight = wp[17];
				widePiers[0].yValueLowerRight = hp[25] - em_h;
				widePiers[1].xValueUpperLeft = wp[24];
				widePiers[1].yValueUpperLeft = hp[3] - em_h;
				widePiers[1].xValueLowerRight = wp[27];
				widePiers[1].yValueLowerRight = hp[25] - em_h;
				widePiers[2].xValueUpperLeft = wp[34];
				widePiers[2].yValueUpperLeft = hp[3] - em_h;
				widePiers[2].xValueLowerRight = wp[37];
				widePiers[2].yValueLowerRight = hp[25] - em_h;
				widePiers[3].xValueUpperLeft = wp[44];
				widePiers[3].yValueUpperLeft = hp[3] - em_h;
				widePiers[3].xValueLowerRight = wp[47];
				widePiers[3].yValueLowerRight = hp[25] - em_h;
				widePiers[4].xValueUpperLeft = wp[54];
				widePiers[4].yValueUpperLeft = hp[3] - em_h;
				widePiers[4].xValueLowerRight = wp[57];
				widePiers[4].yValueLowerRight = hp[25] - em_h;
				numberOfNarrowPiers = 8;
				for (int i = 0; i < numberOfNarrowPiers; i++) {
					narrowPiers[i] = new PIERS();
				}
				narrowPiers[0].xValueUpperLeft = wp[0];
				narrowPiers[0].yValueUpperLeft = hp[3] - em_h;
				narrowPiers[0].xValueLowerRight = wp[1] + em_w;
				narrowPiers[0].yValueLowerRight = hp[25] - em_h;
				narrowPiers[0].visible = true;
				narrowPiers[1].xValueUpperLeft = wp[11];
				narrowPiers[1].yValueUpperLeft = hp[57];
				narrowPiers[1].xValueLowerRight = wp[21];
				narrowPiers[1].yValueLowerRight = hp[60];
				narrowPiers[1].visible = false;
				narrowPiers[2].xValueUpperLeft = wp[88];
				narrowPiers[2].yValueUpperLeft = hp[0];
				narrowPiers[2].xValueLowerRight = wp[98];
				narrowPiers[2].yValueLowerRight = hp[3];
				narrowPiers[2].visible = false;
				narrowPiers[3].xValueUpperLeft = wp[58];
				narrowPiers[3].yValueUpperLeft = hp[0];
				narrowPiers[3].xValueLowerRight = wp[68];
				narrowPiers[3].yValueLowerRight = hp[3];
				narrowPiers[3].visible = false;
				// Narrow piers 4 and 7 have equal left and right x, so they are zero-width
				// vertical edges that only the collision bands can touch.
				narrowPiers[4].xValueUpperLeft = wp[98] + em_w;
				narrowPiers[4].yValueUpperLeft = hp[3] - em_h;
				narrowPiers[4].xValueLowerRight = wp[98] + em_w;
				narrowPiers[4].yValueLowerRight = hp[10];
				narrowPiers[4].visible = false;
				narrowPiers[5].xValueUpperLeft = wp[43];
				narrowPiers[5].yValueUpperLeft = hp[57];
				narrowPiers[5].xValueLowerRight = wp[55];
				narrowPiers[5].yValueLowerRight = hp[60];
				narrowPiers[5].visible = false;
				narrowPiers[6].xValueUpperLeft = wp[85];
				narrowPiers[6].yValueUpperLeft = hp[57];
				narrowPiers[6].xValueLowerRight = wp[95];
				narrowPiers[6].yValueLowerRight = hp[60];
				narrowPiers[6].visible = false;
				narrowPiers[7].xValueUpperLeft = wp[98] + em_w;
				narrowPiers[7].yValueUpperLeft = hp[35];
				narrowPiers[7].xValueLowerRight = wp[98] + em_w;
				narrowPiers[7].yValueLowerRight = hp[45];
				narrowPiers[7].visible = false;
				numberOfFixedBoats = 11;
				for (int i = 0; i < numberOfFixedBoats; i++) {
					fixedBoats[i] = new FIXED_BOATS();
				}
				fixedBoats[0].xValue = wp[18] + em_w;
				fixedBoats[0].yValue = hp[11];
				fixedBoats[0].orientation = 'N';
				fixedBoats[1].xValue = wp[42] + em_w;
				fixedBoats[1].yValue = hp[14];
				fixedBoats[1].orientation = 'S';
				fixedBoats[2].xValue = wp[52] + em_w;
				fixedBoats[2].yValue = hp[11];
				fixedBoats[2].orientation = 'N';
				fixedBoats[3].xValue = wp[6];
				fixedBoats[3].yValue = hp[54] + em_h;
				fixedBoats[3].orientation = 'E';
				fixedBoats[4].xValue = wp[28];
				fixedBoats[4].yValue = hp[54] + em_h;
				fixedBoats[4].orientation = 'E';
				fixedBoats[5].xValue = wp[38];
				fixedBoats[5].yValue = hp[54] + em_h;
				fixedBoats[5].orientation = 'E';
				fixedBoats[6].xValue = wp[59];
				fixedBoats[6].yValue = hp[54] + em_h;
				fixedBoats[6].orientation = 'E';
				fixedBoats[7].xValue = wp[69];
				fixedBoats[7].yValue = hp[54] + em_h;
				fixedBoats[7].orientation = 'E';
				// wp[buttonsOffsetWidth] is wp[79].
				fixedBoats[8].xValue = wp[(buttonsOffsetWidth)];
				fixedBoats[8].yValue = hp[54] + em_h;
				fixedBoats[8].orientation = 'E';
				fixedBoats[9].xValue = wp[74];
				fixedBoats[9].yValue = hp[5] + em_h;
				fixedBoats[9].orientation = 'E';
				fixedBoats[10].xValue = wp[84];
				fixedBoats[10].yValue = hp[5] + em_h;
				fixedBoats[10].orientation = 'E';
				// Three poles near the right of the water area, tied through slots 0 and 1 only.
				numberOfPoles = 3;
				for (int i = 0; i < numberOfPoles; i++) {
					poles[i] = new POLES();
				}
				poles[0].xValue = wp[90];
				poles[0].yValue = hp[25];
				poles[1].xValue = wp[70];
				poles[1].yValue = hp[25];
				poles[2].xValue = wp[70];
				poles[2].yValue = hp[45];
				numberOfBoatCarriers = 0;
			}
			// Mooring buoys: no piers, nine moored boats, and eight poles in a zigzag between
			// hp[20] and hp[40].
			if (docks == "Mooring Buoys") {
				boatX = wp[5];
				boatY = hp[30];
				oldX = boatX;
				oldY = boatY;
				numberOfWidePiers = 0;
				numberOfNarrowPiers = 0;
				numberOfFixedBoats = 9;
				for (int i = 0; i < numberOfFixedBoats; i++) {
					fixedBoats[i] = new FIXED_BOATS();
				}
				fixedBoats[0].xValue = wp[97];
				fixedBoats[0].yValue = hp[10];
				fixedBoats[0].orientation = 'N';
				fixedBoats[1].xValue = wp[97];
				fixedBoats[1].yValue = hp[27];
				fixedBoats[1].orientation = 'N';
				fixedBoats[2].xValue = wp[97];
				fixedBoats[2].yValue = hp[44];
				fixedBoats[2].orientation = 'N';
				fixedBoats[3].xValue = wp[20];
				fixedBoats[3].yValue = hp[54] + em_h;
				fixedBoats[3].orientation = 'E';
				fixedBoats[4].xValue = wp[35];
				fixedBoats[4].yValue = hp[54] + em_h;
				fixedBoats[4].orientation = 'E';
				fixedBoats[5].xValue = wp[50];
				fixedBoats[5].yValue = hp[54] + em_h;
				fixedBoats[5].orientation = 'E';
				fixedBoats[6].xValue = wp[65] - em_w;
				fixedBoats[6].yValue = hp[54] + em_h;
				fixedBoats[6].orientation = 'E';
				fixedBoats[7].xValue = wp[windWaterHeightOffset] + em_w;
				fixedBoats[7].yValue = hp[54] + em_h;
				fixedBoats[7].orientation = 'E';
				fixedBoats[8].xValue = wp[5] + em_w / 2;
				fixedBoats[8].yValue = hp[54] + em_h;
				fixedBoats[8].orientation = 'E';
				numberOfBoatCarriers = 0;
				numberOfPoles = 8;
				for (int i = 0; i < numberOfPoles; i++) {
					poles[i] = new POLES();
				}
				poles[0].xValue = wp[10];
				poles[0].yValue = hp[20];
				poles[1].xValue = wp[20];
				poles[1].yValue = hp[40];
				poles[2].xValue = wp[30];
				poles[2].yValue = hp[20];
				poles[3].xValue = wp[40];
				poles[3].yValue = hp[40];
				poles[4].xValue = wp[50];
				poles[4].yValue = hp[20];
				poles[5].xValue = wp[60];
				poles[5].yValue = hp[40];
				poles[6].xValue = wp[70];
				poles[6].yValue = hp[20];
				poles[7].xValue = wp[windWaterHeightOffset];
				poles[7].yValue = hp[40];
			}
			// Man Overboard: no piers, moored boats or trailer. The swimmer starts mid-water with
			// its target on the same spot. Poles and narrow piers keep their field defaults of 0.
			if (docks == "Man Overboard") {
				boatX = wp[5];
				boatY = hp[40];
				oldX = boatX;
				oldY = boatY;
				numberOfWidePiers = 0;
				numberOfFixedBoats = 0;
				manOverboardX = wp[50];
				manOverboardY = hp[30];
				manOverboardDestinationX = wp[50];
				manOverboardDestinationY = hp[30];
				numberOfBoatCarriers = 0;
			}
			// Standard layout: six wide piers, seven narrow piers, nine moored boats and one boat
			// trailer at wp[84] + em_w, hp[44].
			if (docks == "Standard Dock Configuration") {
				boatX = wp[5];
				boatY = hp[40];
				oldX = boatX;
				oldY = boatY;
				numberOfWidePiers = 6;
				for (int i = 0; i < numberOfWidePiers; i++) {
					widePiers[i] = new PIERS();
				}
				widePiers[0].xValueUpperLeft = wp[9];
				widePiers[0].yValueUpperLeft = hp[3] - em_h;
				widePiers[0].xValueLowerRight = wp[12];
				widePiers[0].yValueLowerRight = hp[25] - em_h;
				widePiers[1].xValueUpperLeft = wp[18];
				widePiers[1].yValueUpperLeft = hp[3] - em_h;
				widePiers[1].xValueLowerRight = wp[21];
				widePiers[1].yValueLowerRight = hp[25] - em_h;
				widePiers[2].xValueUpperLeft = wp[27];
				widePiers[2].yValueUpperLeft = hp[3] - em_h;
				widePiers[2].xValueLowerRight = wp[30];
				widePiers[2].yValueLowerRight = hp[25] - em_h;
				widePiers[3].xValueUpperLeft = wp[36];
				widePiers[3].yValueUpperLeft = hp[3] - em_h;
				widePiers[3].xValueLowerRight = wp[39];
				widePiers[3].yValueLowerRight = hp[25] - em_h;
				widePiers[4].xValueUpperLeft = wp[45];
				widePiers[4].yValueUpperLeft = hp[3] - em_h;
				widePiers[4].xValueLowerRight = wp[48];
				widePiers[4].yValueLowerRight = hp[25] - em_h;
				widePiers[5].xValueUpperLeft = wp[54];
				widePiers[5].yValueUpperLeft = hp[3] - em_h;
				widePiers[5].xValueLowerRight = wp[57];
				widePiers[5].yValueLowerRight = hp[25] - em_h;
				numberOfNarrowPiers = 7;
				for (int i = 0; i < numberOfNarrowPiers; i++) {
					narrowPiers[i] = new PIERS();
				}
				narrowPiers[0].xValueUpperLeft = wp[0];
				narrowPiers[0].yValueUpperLeft = hp[3] - em_h;
				narrowPiers[0].xValueLowerRight = wp[1] + em_w;
				narrowPiers[0].yValueLowerRight = hp[25] - em_h;
				narrowPiers[0].visible = true;
				narrowPiers[1].xValueUpperLeft = wp[98] + em_w;
				narrowPiers[1].yValueUpperLeft = hp[23];
				narrowPiers[1].xValueLowerRight = wp[1] + em_w;
				narrowPiers[1].yValueLowerRight = hp[43];
				narrowPiers[1].visible = false;
				narrowPiers[2].xValueUpperLeft = wp[60];
				narrowPiers[2].yValueUpperLeft = hp[0];
				narrowPiers[2].xValueLowerRight = wp[70];
				narrowPiers[2].yValueLowerRight = hp[3];
				narrowPiers[2].visible = false;
				narrowPiers[3].xValueUpperLeft = wp[86];
				narrowPiers[3].yValueUpperLeft = hp[0];
				narrowPiers[3].xValueLowerRight = wp[96];
				narrowPiers[3].yValueLowerRight = hp[3];
				narrowPiers[3].visible = false;
				narrowPiers[4].xValueUpperLeft = wp[98] + em_w;
				narrowPiers[4].yValueUpperLeft = hp[3] - em_h;
				narrowPiers[4].xValueLowerRight = wp[100];
				narrowPiers[4].yValueLowerRight = hp[23];
				narrowPiers[4].visible = false;
				narrowPiers[5].xValueUpperLeft = wp[46];
				narrowPiers[5].yValueUpperLeft = hp[57];
				narrowPiers[5].xValueLowerRight = wp[56];
				narrowPiers[5].yValueLowerRight = hp[60];
				narrowPiers[5].visible = false;
				narrowPiers[6].xValueUpperLeft = wp[10];
				narrowPiers[6].yValueUpperLeft = hp[57];
				narrowPiers[6].xValueLowerRight = wp[20];
				narrowPiers[6].yValueLowerRight = hp[60];
				narrowPiers[6].visible = false;
				numberOfFixedBoats = 9;
				for (int i = 0; i < numberOfFixedBoats; i++) {
					fixedBoats[i] = new FIXED_BOATS();
				}
				fixedBoats[0].xValue = wp[15];
				fixedBoats[0].yValue = hp[11];
				fixedBoats[0].orientation = 'N';
				fixedBoats[1].xValue = wp[33];
				fixedBoats[1].yValue = hp[11];
				fixedBoats[1].orientation = 'N';
				fixedBoats[2].xValue = wp[51];
				fixedBoats[2].yValue = hp[11];
				fixedBoats[2].orientation = 'N';
				fixedBoats[3].xValue = wp[30];
				fixedBoats[3].yValue = hp[54] + em_h;
				fixedBoats[3].orientation = 'E';
				fixedBoats[4].xValue = wp[62];
				fixedBoats[4].yValue = hp[54] + em_h;
				fixedBoats[4].orientation = 'E';
				fixedBoats[5].xValue = wp[40];
				fixedBoats[5].yValue = hp[54] + em_h;
				fixedBoats[5].orientation = 'W';
				fixedBoats[6].xValue = wp[77];
				fixedBoats[6].yValue = hp[6];
				fixedBoats[6].orientation = 'E';
				fixedBoats[7].xValue = wp[97];
				fixedBoats[7].yValue = hp[36];
				fixedBoats[7].orientation = 'S';
				fixedBoats[8].xValue = wp[5] + em_w / 2;
				fixedBoats[8].yValue = hp[54] + em_h;
				fixedBoats[8].orientation = 'E';
				// The trailer is drawn and tested only when this count is exactly 1.
				numberOfBoatCarriers = 1;
				boatCarrier.xValue = wp[(buttonsOffsetWidth + 5)] + em_w;
				boatCarrier.yValue = hp[44];
			}
			if (docks == "Slow Moving Boat" || docks == "Medium Moving Boat" || docks == "Fast Moving Boat") {
				// Same layout as the standard dock configuration
				boatX = wp[5];
				boatY = hp[38];
				oldX = boatX;
				oldY = boatY;
				// Passing boat speed in pixels per tick. At 1.4 it travels the roughly 2150 px
				// from wp[105] to −wp[7] on a 1920-wide client in about 1540 ticks.
				if (docks == "Slow Moving Boat") {
					movingBoatSpeed = 0.4;
				}
				else if (docks == "Medium Moving Boat") {
					movingBoatSpeed = 1.0;
				}
				else {
					movingBoatSpeed = 1.4;
				}
				numberOfWidePiers = 6;
				for (int i = 0; i < numberOfWidePiers; i++) {
					widePiers[i] = new PIERS();
				}
				widePiers[0].xValueUpperLeft = wp[9];
				widePiers[0].yValueUpperLeft = hp[3] - em_h;
				widePiers[0].xValueLowerRight = wp[12];
				widePiers[0].yValueLowerRight = hp[25] - em_h;
				widePiers[1].xValueUpperLeft = wp[18];
				widePiers[1].yValueUpperLeft = hp[3] - em_h;
				widePiers[1].xValueLowerRight = wp[21];
				widePiers[1].yValueLowerRight = hp[25] - em_h;
				widePiers[2].xValueUpperLeft = wp[27];
				widePiers[2].yValueUpperLeft = hp[3] - em_h;
				widePiers[2].xValueLowerRight = wp[30];
				widePiers[2].yValueLowerRight = hp[25] - em_h;
				widePiers[3].xValueUpperLeft = wp[36];
				widePiers[3].yValueUpperLeft = hp[3] - em_h;
				widePiers[3].xValueLowerRight = wp[39];
				widePiers[3].yValueLowerRight = hp[25] - em_h;
				widePiers[4].xValueUpperLeft = wp[45];
				widePiers[4].yValueUpperLeft = hp[3] - em_h;
				widePiers[4].xValueLowerRight = wp[48];
				widePiers[4].yValueLowerRight = hp[25] - em_h;
				widePiers[5].xValueUpperLeft = wp[54];
				widePiers[5].yValueUpperLeft = hp[3] - em_h;
				widePiers[5].xValueLowerRight = wp[57];
				widePiers[5].yValueLowerRight = hp[25] - em_h;
				numberOfNarrowPiers = 6;
				for (int i = 0; i < numberOfNarrowPiers; i++) {
					narrowPiers[i] = new PIERS();
				}
				narrowPiers[0].xValueUpperLeft = wp[0];
				narrowPiers[0].yValueUpperLeft = hp[3] - em_h;
				narrowPiers[0].xValueLowerRight = wp[1] + em_w;
				narrowPiers[0].yValueLowerRight = hp[25] - em_h;
				narrowPiers[0].visible = true;
				narrowPiers[1].xValueUpperLeft = wp[60];
				narrowPiers[1].yValueUpperLeft = hp[0];
				narrowPiers[1].xValueLowerRight = wp[70];
				narrowPiers[1].yValueLowerRight = hp[3];
				narrowPiers[1].visible = false;
				narrowPiers[2].xValueUpperLeft = wp[86];
				narrowPiers[2].yValueUpperLeft = hp[0];
				narrowPiers[2].xValueLowerRight = wp[96];
				narrowPiers[2].yValueLowerRight = hp[3];
				narrowPiers[2].visible = false;
				narrowPiers[3].xValueUpperLeft = wp[98] + em_w;
				narrowPiers[3].yValueUpperLeft = hp[3] - em_h;
				narrowPiers[3].xValueLowerRight = wp[100];
				narrowPiers[3].yValueLowerRight = hp[23];
				narrowPiers[3].visible = false;
				narrowPiers[4].xValueUpperLeft = wp[46];
				narrowPiers[4].yValueUpperLeft = hp[57];
				narrowPiers[4].xValueLowerRight = wp[56];
				narrowPiers[4].yValueLowerRight = hp[60];
				narrowPiers[4].visible = false;
				narrowPiers[5].xValueUpperLeft = wp[10];
				narrowPiers[5].yValueUpperLeft = hp[57];
				narrowPiers[5].xValueLowerRight = wp[20];
				narrowPiers[5].yValueLowerRight = hp[60];
				narrowPiers[5].visible = false;
				numberOfFixedBoats = 9;
				for (int i = 0; i < numberOfFixedBoats; i++) {
					fixedBoats[i] = new FIXED_BOATS();
				}
				fixedBoats[0].xValue = wp[15];
				fixedBoats[0].yValue = hp[11];
				fixedBoats[0].orientation = 'N';
				fixedBoats[1].xValue = wp[33];
				fixedBoats[1].yValue = hp[11];
				fixedBoats[1].orientation = 'N';
				fixedBoats[2].xValue = wp[51];
				fixedBoats[2].yValue = hp[11];
				fixedBoats[2].orientation = 'N';
				fixedBoats[3].xValue = wp[30];
				fixedBoats[3].yValue = hp[54] + em_h;
				fixedBoats[3].orientation = 'E';
				fixedBoats[4].xValue = wp[62];
				fixedBoats[4].yValue = hp[54] + em_h;
				fixedBoats[4].orientation = 'E';
				fixedBoats[5].xValue = wp[40];
				fixedBoats[5].yValue = hp[54] + em_h;
				fixedBoats[5].orientation = 'W';
				fixedBoats[6].xValue = wp[77];
				fixedBoats[6].yValue = hp[6];
				fixedBoats[6].orientation = 'E';
				fixedBoats[7].xValue = wp[windWaterHeightOffset];
				fixedBoats[7].yValue = hp[54] + em_h;
				fixedBoats[7].orientation = 'W';
				fixedBoats[8].xValue = wp[5] + em_w / 2;
				fixedBoats[8].yValue = hp[54] + em_h;
				fixedBoats[8].orientation = 'E';
				// Coin flip between the two passing lanes, hp[30] and hp[46]; the boat starts
				// wp[5] beyond the right edge.
				if (rnd.Next(0, 2) == 1) {
					movingBoatX = wp[100] + wp[5];
					movingBoatY = hp[30];
				}
				else {
					movingBoatX = wp[100] + wp[5];
					movingBoatY = hp[46];
				}
				numberOfBoatCarriers = 0;
			}
			// Boat length unit: the integer average of 4% of the height and 2% of the width. 1920
			// × 1080 gives (43 + 38) / 2 = 40. Hull, wakes, fenders, lines and collisions all
			// scale with it.
			boatLength = (hp[4] + wp[2]) / 2;
			// Three smaller font bands below 1200 px width; 1200 and wider keep the field
			// defaults.
			if (maxWidth >= 1000 && maxWidth < 1200) {
				largeFont = new System.Drawing.Font("Helvetica", 16);
				mediumFont = new System.Drawing.Font("Helvetica", 14);
				smallFont = new System.Drawing.Font("Helvetica", 10);
			}
			else if (maxWidth >= 800 && maxWidth < 1000) {
				largeFont = new System.Drawing.Font("Helvetica", 14);
				mediumFont = new System.Drawing.Font("Helvetica", 12);
				smallFont = new System.Drawing.Font("Helvetica", 8);
			}
			else if (maxWidth < 800) {
				largeFont = new System.Drawing.Font("Helvetica", 12);
				mediumFont = new System.Drawing.Font("Helvetica", 10);
				smallFont = new System.Drawing.Font("Helvetica", 6);
			}
			// All three cleat slots start empty with the unmeasured length.
			for (int i = 0; i < 3; i++) {
				cleats[i] = new CLEATS();
				cleats[i].xValue = 0;
				cleats[i].yValue = 0;
				cleats[i].lineLength = MAX_LINE_LENGTH;
				cleats[i].connection = 'N';
			}
			// The wheel's ring radius stays one em inside 5% of the width.
			rudderDotLength = wp[5] - em_w;
			// Panel anchor per control setup; any other string leaves both offsets at 0.
			if (CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
				throttleShifterWidthOffset = 50;
				throttleShifterHeightOffset = 75;
			}
			else if (CONTROLS == "Single Engine I/O with Integrated Controls") {
				throttleShifterWidthOffset = (buttonsOffsetWidth - 16);
				throttleShifterHeightOffset = (buttonsOffsetWidth + 3);
			}
			else if (CONTROLS == "Single Engine I/O with Separate Shifter/Throttle") {
				throttleShifterWidthOffset = 50;
				throttleShifterHeightOffset = 75;
			}
			else if (CONTROLS == "Twin Engine Inboard with Integrated Controls") {
				throttleShifterWidthOffset = (buttonsOffsetWidth - 16);
				throttleShifterHeightOffset = (buttonsOffsetWidth + 3);
			}
			// Instrument centres: thrusters at wp[87] + em_w, hp[72]; speedometer at the same x,
			// hp[90]; wind at wp[6], water at wp[19] and the rudder wheel at wp[50], all on the
			// hp[80] row.
			thrustersX = wp[87] + em_w;
			thrustersY = hp[72];
			rudderWheelCenterX = wp[50];
			rudderWheelCenterY = hp[windWaterHeightOffset];
			waterArrowCenterX = wp[19];
			waterArrowCenterY = hp[windWaterHeightOffset];
			waterArrowLength = wp[2];
			waterDotLength = wp[3];
			windArrowCenterX = wp[6];
			windArrowCenterY = hp[windWaterHeightOffset];
			windArrowLength = wp[2];
			windDotLength = wp[3];
			speedometerArrowCenterX = wp[87] + em_w;
			speedometerArrowCenterY = hp[90];
			speedometerArrowLength = wp[2];
			speedometerDotLength = wp[3];
			// Double buffering with all painting done in WM_PAINT, so each full redraw is composed
			// off-screen before it appears.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
		}
		// MAIN PROCEDURES
		private void Run_Simulator(object sender, PaintEventArgs e) {
			// set rendering attributes
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Paint handler, a full redraw every time. The order sets the layering: scene and
			// dashboard first, then moored boats, then the user's boat with its wakes, and mooring
			// lines on top.
			e.Graphics.Clear(this.BackColor);
			drawDock(e);
			// Orientation letters map to headings: 'E' 0, 'S' π/2, 'W' π, 'N' 3π/2 (up the screen,
			// since y grows downward).
			for (int i = 0; i < numberOfFixedBoats; i++) {
				switch (fixedBoats[i].orientation) {
					case 'N':
						drawBoat(e, false, fixedBoats[i].xValue, fixedBoats[i].yValue, (3 * Math.PI) / 2);
						break;
					case 'S':
						drawBoat(e, false, fixedBoats[i].xValue, fixedBoats[i].yValue, Math.PI / 2);
						break;
					case 'E':
						drawBoat(e, false, fixedBoats[i].xValue, fixedBoats[i].yValue, 0);
						break;
					case 'W':
						drawBoat(e, false, fixedBoats[i].xValue, fixedBoats[i].yValue, Math.PI);
						break;
				}
			}
			// The user's boat is the only call with activeBoat true, which is what drives the
			// wakes and rudder indicator.
			drawBoat(e, true, boatX, boatY, boatHeading);
			// Lines are drawn last, and the first paint after a cleat is placed also fixes that
			// line's length.
			drawLines(e);
		}

		/// <summary>
		/// Disposes the components container, which owns the timer, before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the enabled 10 ms timer, attaches the mouse, key, Load and Paint handlers, and
		/// sizes the client area to the primary screen's bounds with a fixed border.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.moveBoat = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// moveBoat
			// 
			this.moveBoat.Enabled = true;
			this.moveBoat.Interval = 10;
			this.moveBoat.Tick += new System.EventHandler(this.TimerExpired);
			// 
			// Simulation_Screen
			// 
			this.MouseDown += new MouseEventHandler(mouseDownResponse);
			this.MouseMove += new MouseEventHandler(mouseMovedResponse);
			this.MouseUp += new MouseEventHandler(mouseUpResponse);
			this.KeyDown += new KeyEventHandler(keyDownResponse);
			this.KeyUp += new KeyEventHandler(keyUpResponse);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size((resolution.Right), (resolution.Bottom));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Simulator";
			this.Text = "TalviNo";
			this.Load += new System.EventHandler(this.Initialize_Parameters);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Run_Simulator);
			this.ResumeLayout(false);
		}

		// FRAME LOOP
		private void TimerExpired(System.Object sender, EventArgs e) {
			// Physics runs only while running is true; the passing boat and the repaint below run
			// on every tick regardless.
			if (running) {
				if (gusts) {
					// Gust cycle. At 0 the timer restarts at 1000 and gusts clear. At 250 random
					// gusts below each base speed are drawn, and rnd.Next(0) returns 0 for a calm
					// base. So gusts apply for the last 250 ticks of every 1000.
					if (gustTimer == 0) {
						gustTimer = 1000;
						waterGusts = 0;
						windGusts = 0;
					}
					else if (gustTimer == 250) {
						waterGusts = (rnd.Next(baseWaterSpeed));
						windGusts = (rnd.Next(baseWindSpeed));
					}
					gustTimer = gustTimer - 1;
				}
				// Recomputed every running tick, so a base speed changed with the arrows shows
				// here on the next tick. With gusts off, the gust terms stay 0.
				windSpeed = baseWindSpeed + windGusts;
				waterSpeed = baseWaterSpeed + waterGusts;
				// headingIncrement first holds this tick's thrust and is later reused as the
				// rotation input.
				double headingIncrement = 0;
				double oldBoatHeading = 0;
				double actualXChange = 0;
				double actualYChange = 0;
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls" || CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
					if (leftShifter == 'F' && rightShifter == 'F') {
						// Thrust by shifter pair. Both forward is 3.37 plus 0.012 per throttle
						// unit above 600 on each engine; one forward is 2.39 plus its own extra.
						// Reverse uses the smaller reverse bases and multiplier, negated. Example:
						// both F at 1000 gives 3.37 + 400 × 0.012 × 2 = 12.97.
						headingIncrement = (Two_Engines_Forward + (leftThrottle - 600) * Forward_Shifter_Multiplier + (rightThrottle - 600) * Forward_Shifter_Multiplier);
					}
					else if (leftShifter == 'R' && rightShifter == 'R') {
						headingIncrement = -(Two_Engines_Reverse + (leftThrottle - 600) * Reverse_Shifter_Multiplier + (rightThrottle - 600) * Reverse_Shifter_Multiplier);
					}
					else if (leftShifter == 'N' && rightShifter == 'F') {
						headingIncrement = (One_Engine_Forward + (rightThrottle - 600) * Forward_Shifter_Multiplier);
					}
					else if (rightShifter == 'N' && leftShifter == 'F') {
						headingIncrement = (One_Engine_Forward + (leftThrottle - 600) * Forward_Shifter_Multiplier);
					}
					else if (leftShifter == 'N' && rightShifter == 'R') {
						headingIncrement = -(One_Engine_Reverse + (rightThrottle - 600) * Reverse_Shifter_Multiplier);
					}
					else if (leftShifter == 'R' && rightShifter == 'N') {
						headingIncrement = -(One_Engine_Reverse + (leftThrottle - 600) * Reverse_Shifter_Multiplier);
					}
					else if (leftShifter == 'F' && rightShifter == 'R') {
						// Opposite shifters: the bases cancel and only the throttle difference
						// above idle drives the boat, so both at 600 gives 0 and the speed decays.
						// Both neutral also leaves 0.
						headingIncrement = ((leftThrottle - 600) * Forward_Shifter_Multiplier - (rightThrottle - 600) * Forward_Shifter_Multiplier);
					}
					else if (rightShifter == 'F' && leftShifter == 'R') {
						headingIncrement = (-(leftThrottle - 600) * Forward_Shifter_Multiplier + (rightThrottle - 600) * Forward_Shifter_Multiplier);
					}
				}
				else {
					// Single engine: only the left shifter and throttle count.
					if (leftShifter == 'F') {
						headingIncrement = (One_Engine_Forward + (leftThrottle - 600) * Forward_Shifter_Multiplier);
					}
					else if (leftShifter == 'R') {
						headingIncrement = -(One_Engine_Reverse + (leftThrottle - 600) * Reverse_Shifter_Multiplier);
					}
				}
				// Saved before any movement, so a collision response can step back to where this
				// tick started.
				oldX = boatX;
				oldY = boatY;
				oldBoatHeading = boatHeading;
				// Speed integrates thrust with 0.5% drag per tick and approaches 2 × thrust: a
				// thrust of 12.97 settles near 25.9, shown as 17 knots.
				boatSpeed = boatSpeed - (Momentum_Factor * boatSpeed) + (headingIncrement * Inertia_Factor);
				// Amount of speed increase as throttle multiplies value to speed
				double leftShifterFactor;
				double rightShifterFactor;
				// Shifter factor is 2/1/0 for F/N/R, so factor − 1 gives +1, 0 or −1 in the twin
				// rotation formula.
				switch (leftShifter) {
					case 'F':
						leftShifterFactor = 2;
						break;
					case 'N':
						leftShifterFactor = 1;
						break;
					case 'R':
						leftShifterFactor = 0;
						break;
					default:
						leftShifterFactor = 1;
						break;
				}
				switch (rightShifter) {
					case 'F':
						rightShifterFactor = 2;
						break;
					case 'N':
						rightShifterFactor = 1;
						break;
					case 'R':
						rightShifterFactor = 0;
						break;
					default:
						rightShifterFactor = 1;
						break;
				}
				// Rotation Code
				if (CONTROLS == "Twin Engine Inboard with Integrated Controls" || CONTROLS == "Twin Engine Inboard with Separate Shifters/Throttles") {
					if (boatSpeed >= 0) {
						// Twin rotation input. The left engine's push turns one way and the
						// right's the other, each scaled by throttle / 600, plus rudder/45 × speed
						// × 0.2. The sum is scaled by 0.0025 ahead or 0.0020 astern. Example: both
						// F at 600, rudder 45, speed 6.74 gives 1.348 × 0.0025 = 0.00337 rad,
						// settling near 0.0029 rad per tick.
						headingIncrement = (((leftShifterFactor - 1) * (leftThrottle) / 600 - (rightShifterFactor - 1) * (rightThrottle) / 600 + (rudderAngle / 45.0) * (boatSpeed) * Rudder_Factor) * Forward_Rotation_Factor);
					}
					else {
						headingIncrement = (((leftShifterFactor - 1) * (leftThrottle) / 600 - (rightShifterFactor - 1) * (rightThrottle) / 600 + (rudderAngle / 45.0) * (boatSpeed) * Rudder_Factor) * Reverse_Rotation_Factor);
					}
					// One engine forward and one in reverse, with the rudder negative for
					// left-forward or positive for right-forward. The rotation input is dropped,
					// and the centre swings 0.0025 rad about a pivot 1.2 lengths astern with the
					// heading unchanged. That is a sideways step of about 0.12 px per tick at
					// boatLength 40.
					if (Math.Abs(leftShifterFactor - rightShifterFactor) == 2) {
						if (leftShifterFactor > rightShifterFactor && rudderAngle < 0) {
							headingIncrement = 0;
							// actualXChange/actualYChange hold the pivot point 1.2 lengths astern
							// here, not a change.
							actualXChange = (boatX + boatLength * 1.2 * Math.Cos(boatHeading + Math.PI));
							actualYChange = (boatY + boatLength * 1.2 * Math.Sin(boatHeading + Math.PI));
							boatX = (actualXChange - boatLength * 1.2 * Math.Cos(boatHeading + Forward_Rotation_Factor + Math.PI));
							boatY = (actualYChange - boatLength * 1.2 * Math.Sin(boatHeading + Forward_Rotation_Factor + Math.PI));
						}
						else if (leftShifterFactor < rightShifterFactor && rudderAngle > 0) {
							headingIncrement = 0;
							actualXChange = (boatX + boatLength * 1.2 * Math.Cos(boatHeading + Math.PI));
							actualYChange = (boatY + boatLength * 1.2 * Math.Sin(boatHeading + Math.PI));
							boatX = (actualXChange - boatLength * 1.2 * Math.Cos(boatHeading - Forward_Rotation_Factor + Math.PI));
							boatY = (actualYChange - boatLength * 1.2 * Math.Sin(boatHeading - Forward_Rotation_Factor + Math.PI));
						}
					}
				}
				else {
					if (boatSpeed >= 0) {
						// Single engine: rotation comes only from the rudder, scaled by speed plus
						// half the wind and water speeds (integer halves), so the rudder still
						// turns a drifting boat. Example: rudder 45, speed 0, wind 5 gives (0 + 2
						// + 0) × 0.2 × 0.0025 = 0.001.
						headingIncrement = (rudderAngle / 45.0) * (boatSpeed + windSpeed / 2 + waterSpeed / 2) * Rudder_Factor * Forward_Rotation_Factor;
					}
					else {
						headingIncrement = (rudderAngle / 45.0) * (boatSpeed + windSpeed / 2 + waterSpeed / 2) * Rudder_Factor * Reverse_Rotation_Factor;
					}
				}
				// Rotation with Bow Driving Thrusters
				if (bowThruster == 'R' && sternThruster == 'N') {
					// Bow thruster alone adds ±0.005 and makes turning pivot astern for the next
					// 500 ticks.
					sternRotation = 500;
					headingIncrement = headingIncrement + thrusterRotationConstant;
				}
				if (bowThruster == 'L' && sternThruster == 'N') {
					sternRotation = 500;
					headingIncrement = headingIncrement - thrusterRotationConstant;
				}
				// Rotation with Bow and Stern Driving Thrusters
				if (bowThruster == 'R' && sternThruster == 'L') {
					// Bow right with stern left adds 0.01, twice a single thruster; bow left with
					// stern right subtracts the same below.
					headingIncrement = headingIncrement + 0.01;
				}
				// Moving starboard with Combined Thrusters
				if (bowThruster == 'R' && sternThruster == 'R' || starBoardSlip > 0) {
					// Both thrusters right: each tick the centre swings 0.0025 rad about the pivot
					// 1.2 lengths astern with the heading unchanged, and starBoardSlip is held at
					// 200.
					if (bowThruster == 'R' && sternThruster == 'R') {
						starBoardSlip = 200;
						actualXChange = (boatX + boatLength * 1.2 * Math.Cos(boatHeading + Math.PI));
						actualYChange = (boatY + boatLength * 1.2 * Math.Sin(boatHeading + Math.PI));
						boatX = (actualXChange - boatLength * 1.2 * Math.Cos(boatHeading + Forward_Rotation_Factor + Math.PI));
						boatY = (actualYChange - boatLength * 1.2 * Math.Sin(boatHeading + Forward_Rotation_Factor + Math.PI));
					}
					else {
						// Fading slide after release: the swing is 0.0025 × slip / 500, starting
						// at about 0.001 rad (slip 199) and reaching 0 after 200 ticks.
						starBoardSlip--;
						actualXChange = (boatX + boatLength * 1.2 * Math.Cos(boatHeading + Math.PI));
						actualYChange = (boatY + boatLength * 1.2 * Math.Sin(boatHeading + Math.PI));
						boatX = (actualXChange - boatLength * 1.2 * Math.Cos(boatHeading + Forward_Rotation_Factor * starBoardSlip / 500 + Math.PI));
						boatY = (actualYChange - boatLength * 1.2 * Math.Sin(boatHeading + Forward_Rotation_Factor * starBoardSlip / 500 + Math.PI));
					}
				}
				// Rotation with Stern Driving Thrusters
				if (bowThruster == 'N' && sternThruster == 'L') {
					// Stern thruster alone adds or subtracts 0.005 and leaves the pivot mode
					// unchanged.
					headingIncrement = headingIncrement + thrusterRotationConstant;
				}
				if (bowThruster == 'N' && sternThruster == 'R') {
					headingIncrement = headingIncrement - thrusterRotationConstant;
				}
				// Rotation with Bow and Stern Driving Thrusters
				if (bowThruster == 'L' && sternThruster == 'R') {
					headingIncrement = headingIncrement - 0.01;
				}
				// Moving port with Combined Thrusters
				if (bowThruster == 'L' && sternThruster == 'L' || portSlip > 0) {
					// Both thrusters left: the mirror slide, swinging −0.0025 rad, with portSlip
					// fading the same way after release.
					if (bowThruster == 'L' && sternThruster == 'L') {
						portSlip = 200;
						actualXChange = (boatX + boatLength * 1.2 * Math.Cos(boatHeading + Math.PI));
						actualYChange = (boatY + boatLength * 1.2 * Math.Sin(boatHeading + Math.PI));
						boatX = (actualXChange - boatLength * 1.2 * Math.Cos(boatHeading - Forward_Rotation_Factor + Math.PI));
						boatY = (actualYChange - boatLength * 1.2 * Math.Sin(boatHeading - Forward_Rotation_Factor + Math.PI));
					}
					else {
						portSlip = (portSlip - 1);
						actualXChange = (boatX + boatLength * 1.2 * Math.Cos(boatHeading + Math.PI));
						actualYChange = (boatY + boatLength * 1.2 * Math.Sin(boatHeading + Math.PI));
						boatX = (actualXChange - boatLength * 1.2 * Math.Cos(boatHeading - Forward_Rotation_Factor * portSlip / 500 + Math.PI));
						boatY = (actualYChange - boatLength * 1.2 * Math.Sin(boatHeading - Forward_Rotation_Factor * portSlip / 500 + Math.PI));
					}
				}
				// Calculate from these factors
				rotation = (rotation - (Rotation_Momentum * rotation) + Rotation_Inertia * headingIncrement);
				// Movement controlled by sternRotation
				if (sternRotation > 0) {
					// Pivot mode: take the point 1.2 lengths astern, turn the heading, move that
					// point by the speed, wind and water steps, then rebuild the centre from it.
					// The stern point, not the centre, follows the plain motion.
					sternRotation--;
					actualXChange = (boatX + boatLength * 1.2 * Math.Cos(boatHeading + Math.PI));
					actualYChange = (boatY + boatLength * 1.2 * Math.Sin(boatHeading + Math.PI));
					boatHeading += rotation;
					// Heading is wrapped back into 0…2π, the range the collision quadrant tests
					// expect.
					if (boatHeading < 0) {
						boatHeading += (2 * Math.PI);
					}
					if (boatHeading > (2 * Math.PI)) {
						boatHeading -= (2 * Math.PI);
					}
					actualXChange = (actualXChange + boatSpeed * Speed_Factor * Math.Cos(boatHeading) + windSpeed * Wind_Speed_Factor * Math.Cos(TO_RADIANS * (windDirection + 90.0)) + waterSpeed * Water_Speed_Factor * Math.Cos(TO_RADIANS * (waterDirection + 90.0)));
					actualYChange = (actualYChange + boatSpeed * Speed_Factor * Math.Sin(boatHeading) + windSpeed * Wind_Speed_Factor * Math.Sin(TO_RADIANS * (windDirection + 90.0)) + waterSpeed * Water_Speed_Factor * Math.Sin(TO_RADIANS * (waterDirection + 90.0)));
					// Added an additional 20% displacement to the offset
					boatX = actualXChange - boatLength * 1.2 * Math.Cos(boatHeading + Math.PI);
					boatY = actualYChange - boatLength * 1.2 * Math.Sin(boatHeading + Math.PI);
				}
				else {
					boatHeading += (rotation);
					if (boatHeading < 0) {
						boatHeading += (2 * Math.PI);
					}
					if (boatHeading > (2 * Math.PI)) {
						boatHeading -= (2 * Math.PI);
					}
					// Plain mode: the centre moves by speed along the heading plus wind and
					// current drift. Example: speed 6.74 gives 0.47 px forward per tick; wind 10
					// at windDirection 180 adds 0.27 px toward the top of the screen.
					boatX = boatX + boatSpeed * Speed_Factor * Math.Cos(boatHeading) + windSpeed * Wind_Speed_Factor * Math.Cos(TO_RADIANS * (windDirection + 90.0)) + waterSpeed * Water_Speed_Factor * Math.Cos(TO_RADIANS * (waterDirection + 90.0));
					boatY = boatY + boatSpeed * Speed_Factor * Math.Sin(boatHeading) + windSpeed * Wind_Speed_Factor * Math.Sin(TO_RADIANS * (windDirection + 90.0)) + waterSpeed * Water_Speed_Factor * Math.Sin(TO_RADIANS * (waterDirection + 90.0));
				}
				// Ten hull points for collision tests, as offsets from the centre. Points 0 and 4
				// are forward sides at 1.1 lengths, 1 and 5 amidships at 1.0, 2 and 6 aft at 2.2,
				// and 3 is the bow tip 1.92 ahead. Points 7–9 are the stern at 2.6 lengths, spread
				// by ±0.2 rad.
				double[] pointsXArray = new double[10];
				double[] pointsYArray = new double[10];
				pointsXArray[0] = (boatX - boatLength * 1.1 * Math.Cos(boatHeading - (Math.PI) - 0.8));
				pointsYArray[0] = (boatY - boatLength * 1.1 * Math.Sin(boatHeading - (Math.PI) - 0.8));
				pointsXArray[1] = (boatX - boatLength * 1.0 * Math.Cos(boatHeading + 1));
				pointsYArray[1] = (boatY - boatLength * 1.0 * Math.Sin(boatHeading + 1));
				pointsXArray[2] = (boatX - boatLength * 2.2 * Math.Cos(boatHeading + 0.4));
				pointsYArray[2] = (boatY - boatLength * 2.2 * Math.Sin(boatHeading + 0.4));
				pointsXArray[3] = (boatX - boatLength * 1.92 * Math.Cos(boatHeading + Math.PI));
				pointsYArray[3] = (boatY - boatLength * 1.92 * Math.Sin(boatHeading + Math.PI));
				pointsXArray[4] = (boatX - boatLength * 1.1 * Math.Cos(boatHeading + (Math.PI) + 0.8));
				pointsYArray[4] = (boatY - boatLength * 1.1 * Math.Sin(boatHeading + (Math.PI) + 0.8));
				pointsXArray[5] = (boatX - boatLength * 1.0 * Math.Cos(boatHeading - 1));
				pointsYArray[5] = (boatY - boatLength * 1.0 * Math.Sin(boatHeading - 1));
				pointsXArray[6] = (boatX - boatLength * 2.2 * Math.Cos(boatHeading - 0.4));
				pointsYArray[6] = (boatY - boatLength * 2.2 * Math.Sin(boatHeading - 0.4));
				pointsXArray[7] = (boatX - boatLength * 2.6 * Math.Cos(boatHeading - Rudder_Factor));
				pointsYArray[7] = (boatY - boatLength * 2.6 * Math.Sin(boatHeading - Rudder_Factor));
				pointsXArray[8] = (boatX - boatLength * 2.6 * Math.Cos(boatHeading));
				pointsYArray[8] = (boatY - boatLength * 2.6 * Math.Sin(boatHeading));
				pointsXArray[9] = (boatX - boatLength * 2.6 * Math.Cos(boatHeading + Rudder_Factor));
				pointsYArray[9] = (boatY - boatLength * 2.6 * Math.Sin(boatHeading + Rudder_Factor));
				int topLeftDock;
				int topRightDock;
				int bottomLeftDock;
				int bottomRightDock;
				// Dock strips span the full width.
				topLeftDock = wp[0];
				topRightDock = wp[100];
				bottomLeftDock = wp[0];
				bottomRightDock = wp[100];
				double questionTopLeft = 0;
				double questionTopRight = 0;
				double questionBottomLeft = 0;
				double questionBottomRight = 0;
				float fixedBoatAngle;
				int collisionResult = 0;
				// Each pair i → i + 1 (9 wraps to 0) is sampled at nine points, fractions 0/9 …
				// 8/9, giving 90 test points per tick. Every matching test overwrites
				// collisionResult, so when several bands match, the one tested last in this scan
				// order is kept.
				for (int i = 0; i < 10; i++) {
					int xPoint1 = i;
					int xPoint2;
					if (i < 9) {
						xPoint2 = (i + 1);
					}
					else {
						xPoint2 = 0;
					}
					for (int j = 0; j <= 8; j++) {
						double xDotCoordinate = pointsXArray[xPoint1] + (pointsXArray[xPoint2] - pointsXArray[xPoint1]) * j / 9;
						double yDotCoordinate = pointsYArray[xPoint1] + (pointsYArray[xPoint2] - pointsYArray[xPoint1]) * j / 9;
						// Collisions with Dock Borders
						if (topCollision(xDotCoordinate, yDotCoordinate, topLeftDock, topRightDock, hp[3])) {
							// Top dock: band just above hp[3] gives 2. Right edge: band right of
							// wp[98] gives 4. Bottom dock: band just below hp[57] gives 8.
							collisionResult = 2;
						}
						if (rightCollision(xDotCoordinate, yDotCoordinate, hp[0], hp[100], wp[98])) {
							collisionResult = 4;
						}
						if (bottomCollision(xDotCoordinate, yDotCoordinate, bottomLeftDock, bottomRightDock, hp[57])) {
							collisionResult = 8;
						}
						// Collisions with Large Piers
						for (int k = 0; k < numberOfWidePiers; k++) {
							// A coarse box test with an em margin comes first, then bands just
							// inside each pier edge: its left edge yields 4, right edge 1, top
							// edge 8 and bottom edge 2.
							if (xDotCoordinate >= widePiers[k].xValueUpperLeft - em_w && xDotCoordinate <= widePiers[k].xValueLowerRight + em_w && yDotCoordinate >= widePiers[k].yValueUpperLeft - em_h && yDotCoordinate <= widePiers[k].yValueLowerRight + em_h) {
								if (rightCollision(xDotCoordinate, yDotCoordinate, widePiers[k].yValueUpperLeft, widePiers[k].yValueLowerRight, widePiers[k].xValueUpperLeft)) {
									collisionResult = 4;
								}
								if (leftCollision(xDotCoordinate, yDotCoordinate, widePiers[k].yValueUpperLeft, widePiers[k].yValueLowerRight, widePiers[k].xValueLowerRight)) {
									collisionResult = 1;
								}
								if (bottomCollision(xDotCoordinate, yDotCoordinate, widePiers[k].xValueUpperLeft, widePiers[k].xValueLowerRight, widePiers[k].yValueUpperLeft)) {
									collisionResult = 8;
								}
								if (topCollision(xDotCoordinate, yDotCoordinate, widePiers[k].xValueUpperLeft, widePiers[k].xValueLowerRight, widePiers[k].yValueLowerRight)) {
									collisionResult = 2;
								}
							}
						}
						// Collisions with Small Piers
						for (int k = 0; k < numberOfNarrowPiers; k++) {
							if (xDotCoordinate >= narrowPiers[k].xValueUpperLeft - em_w && xDotCoordinate <= narrowPiers[k].xValueLowerRight + em_w && yDotCoordinate >= narrowPiers[k].yValueUpperLeft - em_h && yDotCoordinate <= narrowPiers[k].yValueLowerRight + em_h) {
								if (rightCollision(xDotCoordinate, yDotCoordinate, narrowPiers[k].yValueUpperLeft, narrowPiers[k].yValueLowerRight, narrowPiers[k].xValueUpperLeft)) {
									collisionResult = 4;
								}
								if (leftCollision(xDotCoordinate, yDotCoordinate, narrowPiers[k].yValueUpperLeft, narrowPiers[k].yValueLowerRight, narrowPiers[k].xValueLowerRight)) {
									collisionResult = 1;
								}
								if (bottomCollision(xDotCoordinate, yDotCoordinate, narrowPiers[k].xValueUpperLeft, narrowPiers[k].xValueLowerRight, narrowPiers[k].yValueUpperLeft)) {
									collisionResult = 8;
								}
								if (topCollision(xDotCoordinate, yDotCoordinate, narrowPiers[k].xValueUpperLeft, narrowPiers[k].xValueLowerRight, narrowPiers[k].yValueLowerRight)) {
									collisionResult = 2;
								}
							}
						}
						// Collisions with Ship Poles
						for (int k = 0; k < numberOfPoles; k++) {
							// Poles are tested as a square of half-size wp[1] + em_w, with the
							// same inside-edge bands.
							if (xDotCoordinate >= poles[k].xValue - wp[1] - em_w && xDotCoordinate <= poles[k].xValue + wp[1] + em_w && yDotCoordinate >= poles[k].yValue - wp[1] - em_w && yDotCoordinate <= poles[k].yValue + wp[1] + em_w) {
								if (rightCollision(xDotCoordinate, yDotCoordinate, poles[k].yValue - wp[1] - em_w, poles[k].yValue + wp[1] + em_w, poles[k].xValue - wp[1] - em_w)) {
									collisionResult = 4;
								}
								if (leftCollision(xDotCoordinate, yDotCoordinate, poles[k].yValue - wp[1] - em_w, poles[k].yValue + wp[1] + em_w, poles[k].xValue + wp[1] + em_w)) {
									collisionResult = 1;
								}
								if (bottomCollision(xDotCoordinate, yDotCoordinate, poles[k].xValue - wp[1] - em_w, poles[k].xValue + wp[1] + em_w, poles[k].yValue - wp[1] - em_w)) {
									collisionResult = 8;
								}
								if (topCollision(xDotCoordinate, yDotCoordinate, poles[k].xValue - wp[1] - em_w, poles[k].xValue + wp[1] + em_w, poles[k].yValue + wp[1] + em_w)) {
									collisionResult = 2;
								}
							}
						}
						// Collisions with Fixed Boats
						for (int k = 0; k < numberOfFixedBoats; k++) {
							// Each moored boat gets an axis-aligned box from its orientation. For
							// 'E' (heading 0) with boatLength 40 the box is y ± 33.7 (sin 1 ≈
							// 0.841) and x from 104 behind to 76.8 ahead of its point, the same
							// 2.6 / 1.92 extents as the hull image.
							switch (fixedBoats[k].orientation) {
								case 'E':
									fixedBoatAngle = 0f; // 0 degrees
									questionBottomLeft = fixedBoats[k].yValue - boatLength * 1.0 * Math.Sin(fixedBoatAngle + 1.0);
									questionBottomRight = fixedBoats[k].yValue - boatLength * 1.0 * Math.Sin(fixedBoatAngle - 1.0);
									questionTopRight = fixedBoats[k].xValue - boatLength * 1.92 * Math.Cos(fixedBoatAngle + Math.PI);
									questionTopLeft = fixedBoats[k].xValue - boatLength * 2.6 * Math.Cos(fixedBoatAngle);
									break;
								case 'S':
									fixedBoatAngle = 1.5707964f; // 90 degrees
									questionTopRight = fixedBoats[k].xValue - boatLength * 1.0 * Math.Cos(fixedBoatAngle + 1.0);
									questionTopLeft = fixedBoats[k].xValue - boatLength * 1.0 * Math.Cos(fixedBoatAngle - 1.0);
									questionBottomRight = fixedBoats[k].yValue - boatLength * 1.92 * Math.Sin(fixedBoatAngle + Math.PI);
									questionBottomLeft = fixedBoats[k].yValue - boatLength * 2.6 * Math.Sin(fixedBoatAngle);
									break;
								case 'W':
									fixedBoatAngle = 3.1415927f; // 180 degrees
									questionBottomRight = fixedBoats[k].yValue - boatLength * 1.0 * Math.Sin(fixedBoatAngle + 1.0);
									questionBottomLeft = fixedBoats[k].yValue - boatLength * 1.0 * Math.Sin(fixedBoatAngle - 1.0);
									questionTopLeft = fixedBoats[k].xValue - boatLength * 1.92 * Math.Cos(fixedBoatAngle + Math.PI);
									questionTopRight = fixedBoats[k].xValue - boatLength * 2.6 * Math.Cos(fixedBoatAngle);
									break;
								case 'N':
									fixedBoatAngle = 4.712389f; // 270 degrees
									questionTopLeft = fixedBoats[k].xValue - boatLength * 1.0 * Math.Cos(fixedBoatAngle + 1.0);
									questionTopRight = fixedBoats[k].xValue - boatLength * 1.0 * Math.Cos(fixedBoatAngle - 1.0);
									questionBottomLeft = fixedBoats[k].yValue - boatLength * 1.92 * Math.Sin(fixedBoatAngle + Math.PI);
									questionBottomRight = fixedBoats[k].yValue - boatLength * 2.6 * Math.Sin(fixedBoatAngle);
									break;
							}
							// The int casts for the band helpers truncate the box edges toward
							// zero.
							if (xDotCoordinate >= questionTopLeft && xDotCoordinate <= questionTopRight && yDotCoordinate >= questionBottomLeft && yDotCoordinate <= questionBottomRight) {
								if (rightCollision(xDotCoordinate, yDotCoordinate, (int)questionBottomLeft, (int)questionBottomRight, (int)questionTopLeft)) {
									collisionResult = 4;
								}
								if (leftCollision(xDotCoordinate, yDotCoordinate, (int)questionBottomLeft, (int)questionBottomRight, (int)questionTopRight)) {
									collisionResult = 1;
								}
								if (bottomCollision(xDotCoordinate, yDotCoordinate, (int)questionTopLeft, (int)questionTopRight, (int)questionBottomLeft)) {
									collisionResult = 8;
								}
								if (topCollision(xDotCoordinate, yDotCoordinate, (int)questionTopLeft, (int)questionTopRight, (int)questionBottomRight)) {
									collisionResult = 2;
								}
							}
						}
						// Collision with Static Ship
						if (numberOfBoatCarriers == 1 && xDotCoordinate >= boatCarrier.xValue - em_w && xDotCoordinate <= boatCarrier.xValue + wp[14] + em_w && yDotCoordinate >= boatCarrier.yValue - em_h && yDotCoordinate <= boatCarrier.yValue + hp[12] + em_h) {
							// Trailer: after a box test with an em margin, several band tests on
							// its rails and frame report 2, 4 or 8.
							if (bottomCollision(xDotCoordinate, yDotCoordinate, boatCarrier.xValue, boatCarrier.xValue + wp[14], boatCarrier.yValue)) {
								collisionResult = 8;
							}
							if (rightCollision(xDotCoordinate, yDotCoordinate, boatCarrier.yValue, boatCarrier.yValue + hp[1], boatCarrier.xValue - em_w)) {
								collisionResult = 4;
							}
							if (rightCollision(xDotCoordinate, yDotCoordinate, boatCarrier.yValue + hp[10], boatCarrier.yValue + hp[11] - em_h, boatCarrier.xValue + em_w)) {
								collisionResult = 4;
							}
							if (rightCollision(xDotCoordinate, yDotCoordinate, boatCarrier.yValue, boatCarrier.yValue + hp[12], boatCarrier.xValue + wp[10])) {
								collisionResult = 4;
							}
							if (topCollision(xDotCoordinate, yDotCoordinate, boatCarrier.xValue, boatCarrier.xValue + wp[14], boatCarrier.yValue + hp[12])) {
								collisionResult = 2;
							}
							if (topCollision(xDotCoordinate, yDotCoordinate, boatCarrier.xValue, boatCarrier.xValue + wp[14], boatCarrier.yValue + hp[2] - 3 * em_h / 2)) {
								collisionResult = 2;
							}
							if (bottomCollision(xDotCoordinate, yDotCoordinate, boatCarrier.xValue, boatCarrier.xValue + wp[14], boatCarrier.yValue + hp[9] + 3 * em_h / 2)) {
								collisionResult = 8;
							}
						}
						// Collision with Moving Static Ship
						questionBottomRight = movingBoatY - boatLength * .85 * (Math.Sin(Math.PI + 1));
						questionBottomLeft = movingBoatY - boatLength * .85 * (Math.Sin(Math.PI - 1));
						questionTopLeft = movingBoatX - boatLength * 1.85 * (Math.Cos(2 * Math.PI));
						questionTopRight = movingBoatX - boatLength * 2.5 * (Math.Cos(Math.PI));
						// Passing boat facing π: box from 1.85 lengths left to 2.5 lengths right
						// of its point and ±0.85 × sin 1 lengths vertically. It is tested only
						// when the boat has a speed.
						if (movingBoatSpeed > 0 && xDotCoordinate >= questionTopLeft && xDotCoordinate <= questionTopRight && yDotCoordinate >= questionBottomLeft && yDotCoordinate <= questionBottomRight) {
							if (rightCollision(xDotCoordinate, yDotCoordinate, (int)questionBottomLeft, (int)questionBottomRight, (int)questionTopLeft)) {
								collisionResult = 4;
							}
							if (leftCollision(xDotCoordinate, yDotCoordinate, (int)questionBottomLeft, (int)questionBottomRight, (int)questionTopRight)) {
								collisionResult = 1;
							}
							if (bottomCollision(xDotCoordinate, yDotCoordinate, (int)questionTopLeft, (int)questionTopRight, (int)questionBottomLeft)) {
								collisionResult = 8;
							}
							if (topCollision(xDotCoordinate, yDotCoordinate, (int)questionTopLeft, (int)questionTopRight, (int)questionBottomRight)) {
								collisionResult = 2;
							}
						}
					}
				}
				// Push-back step of em_w / 4 pixels with integer division, 2 px on a 1920-wide
				// client.
				int newlyMovedDistance = (em_w / 4);
				// Each response restores the pre-move position and heading, steps
				// newlyMovedDistance away from the side that was hit, and nudges the heading by
				// collisionCorrection according to its quadrant. Headings exactly on 0, π/2, π or
				// 3π/2 get no nudge because the tests are strict.
				switch (collisionResult) {
					case 1: // Center-Left Collision Response
						// Code 1 steps the boat toward +x from its old position.
						boatY = oldY;
						boatX = oldX + (newlyMovedDistance);
						boatHeading = oldBoatHeading;
						if (boatHeading > 0 && boatHeading < (Math.PI / 2)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (Math.PI / 2) && boatHeading < (Math.PI)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (Math.PI) && boatHeading < (3 * Math.PI / 2)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (3 * Math.PI / 2) && boatHeading < (2 * Math.PI)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						break;
					case 2: // Bottom-Center Collision Response
						// Code 2 steps it toward +y, down the screen.
						boatX = oldX;
						boatY = oldY + (newlyMovedDistance);
						boatHeading = oldBoatHeading;
						if (boatHeading > 0 && boatHeading < (Math.PI / 2)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (Math.PI / 2) && boatHeading < (Math.PI)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (Math.PI) && boatHeading < (3 * Math.PI / 2)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (3 * Math.PI / 2) && boatHeading < (2 * Math.PI)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						break;
					case 3: //Bottom-Left Collision Response
						boatX = oldX + (newlyMovedDistance);
						boatY = oldY + (newlyMovedDistance);
						break;
					case 4: // Center-Right Collision Response
						// Code 4 steps it toward −x.
						boatY = oldY;
						boatX = oldX - (newlyMovedDistance);
						boatHeading = oldBoatHeading;
						if (boatHeading > 0 && boatHeading < (Math.PI / 2)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (Math.PI / 2) && boatHeading < (Math.PI)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (Math.PI) && boatHeading < (3 * Math.PI / 2)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (3 * Math.PI / 2) && boatHeading < (2 * Math.PI)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						break;
					case 5: // Center Collision Response
						boatHeading = oldBoatHeading;
						if (boatHeading > 0 && boatHeading < (Math.PI / 2)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (Math.PI / 2) && boatHeading < (Math.PI)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (Math.PI) && boatHeading < (3 * Math.PI / 2)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (3 * Math.PI / 2) && boatHeading < (2 * Math.PI)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						break;
					case 6: // Top-Right Collision Response
						boatX = oldX - (newlyMovedDistance);
						boatY = oldY + (newlyMovedDistance);
						break;
					case 7: // Bottom-Left and Center-Left Collision Response
						boatY = oldY + (newlyMovedDistance);
						break;
					case 8: // Top-Center Collision Response
						// Code 8 steps it toward −y.
						boatX = oldX;
						boatY = oldY - (newlyMovedDistance);
						boatHeading = oldBoatHeading;
						if (boatHeading > 0 && boatHeading < (Math.PI / 2)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (Math.PI / 2) && boatHeading < (Math.PI)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (Math.PI) && boatHeading < (3 * Math.PI / 2)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (3 * Math.PI / 2) && boatHeading < (2 * Math.PI)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						break;
					case 9: // Top-Left Collision Response
						boatX = oldX + (newlyMovedDistance);
						boatY = oldY - (newlyMovedDistance);
						break;
					case 10: // Top-Center and Top-Right Collision Response
						boatHeading = oldBoatHeading;
						if (boatHeading > 0 && boatHeading < (Math.PI / 2)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (Math.PI / 2) && boatHeading < (Math.PI)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						else if (boatHeading > (Math.PI) && boatHeading < (3 * Math.PI / 2)) {
							boatHeading = boatHeading - collisionCorrection;
						}
						else if (boatHeading > (3 * Math.PI / 2) && boatHeading < (2 * Math.PI)) {
							boatHeading = boatHeading + collisionCorrection;
						}
						break;
					case 11: // Top-Right Collision Response
						boatX = oldX + (newlyMovedDistance);
						break;
					case 12: // Top-Center Collision Response
						boatX = oldX - (newlyMovedDistance);
						boatY = oldY - (newlyMovedDistance);
						break;
					case 13: // Center-Right Collision Response
						boatY = oldY - (newlyMovedDistance);
						break;
					case 14: // Bottom-Center and Bottom-Right Collision Response
						boatX = oldX - (newlyMovedDistance);
						break;
					case 15: // Top-Center Collision Response
						boatX = oldX;
						boatY = oldY;
						break;
				}
				// Mooring line pull runs after the collision response. Each tied line longer than
				// its tied length pulls the boat centre toward the cleat by the excess, axis by
				// axis.
				double dockToBoatDistance;
				double dockToBoatAngle = 0;
				double xDifference = 0;
				double yDifference = 0;
				double boatBowXValue = 0;
				double boatBowYValue = 0;
				for (int i = 0; i < 3; i++) {
					// Lines A–C are checked first, then D–F with the same code. A slot has one
					// connection, so only one of the two passes acts; 'N' gives distance 0 and
					// never pulls.
					if (cleats[i].xValue > 0 && cleats[i].yValue > 0) {
						switch (cleats[i].connection) {
							case 'A':
								dockToBoatDistance = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI - 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI - 0.8))), 2)));
								break;
							case 'B':
								dockToBoatDistance = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1))), 2)));
								break;
							case 'C':
								dockToBoatDistance = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading + 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4))), 2)));
								break;
							default:
								dockToBoatDistance = 0;
								break;
						}
						// Example: tied length 100 and current distance 106 give an excess of 6,
						// split into x and y parts by the line angle.
						if (dockToBoatDistance > cleats[i].lineLength) {
							switch (cleats[i].connection) {
								case 'A':
									// Math.Atan of dy/dx returns only angles in (−π/2, π/2). So
									// the components are taken as absolute values, and the
									// direction is chosen below by comparing the attachment point
									// with the cleat.
									dockToBoatAngle = Math.Atan((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI - 0.8))) / (cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI - 0.8))));
									break;
								case 'B':
									dockToBoatAngle = Math.Atan((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1))) / (cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1))));
									break;
								case 'C':
									dockToBoatAngle = Math.Atan((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4))) / (cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading + 0.4))));
									break;
							}
							double extra = dockToBoatDistance - cleats[i].lineLength;
							xDifference = Math.Abs(extra * Math.Cos(dockToBoatAngle));
							yDifference = Math.Abs(extra * Math.Sin(dockToBoatAngle));
							switch (cleats[i].connection) {
								case 'A':
									boatBowXValue = boatX - boatLength * Math.Cos(boatHeading - Math.PI - 0.8);
									boatBowYValue = boatY - boatLength * Math.Sin(boatHeading - Math.PI - 0.8);
									break;
								case 'B':
									boatBowXValue = boatX - boatLength * 0.9 * Math.Cos(boatHeading + 1);
									boatBowYValue = boatY - boatLength * 0.9 * Math.Sin(boatHeading + 1);
									break;
								case 'C':
									boatBowXValue = boatX - boatLength * 2.0f * Math.Cos(boatHeading + 0.4);
									boatBowYValue = boatY - boatLength * 2.0f * Math.Sin(boatHeading + 0.4);
									break;
							}
							// Each axis pull is skipped when this tick's collision code has the
							// bit for the opposite push: 1 blocks the −x pull, 4 the +x pull, 2
							// the −y pull and 8 the +y pull. This keeps a line from pulling the
							// hull back toward the side it was just pushed from.
							if ((collisionResult & 1) != 1 && boatBowXValue > cleats[i].xValue) {
								boatX = boatX - xDifference;
							}
							if ((collisionResult & 4) != 4 && boatBowXValue < cleats[i].xValue) {
								boatX = boatX + xDifference;
							}
							if ((collisionResult & 2) != 2 && boatBowYValue > cleats[i].yValue) {
								boatY = boatY - yDifference;
							}
							if ((collisionResult & 8) != 8 && boatBowYValue < cleats[i].yValue) {
								boatY = boatY + yDifference;
							}
						}
						// Second pass for lines tied at D, E or F, with the same measure, angle
						// and pull steps.
						switch (cleats[i].connection) {
							case 'D':
								dockToBoatDistance = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI + 0.8))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI + 0.8))), 2)));
								break;
							case 'E':
								dockToBoatDistance = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1))), 2)));
								break;
							case 'F':
								dockToBoatDistance = Math.Sqrt((Math.Pow((cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4))), 2) + Math.Pow((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4))), 2)));
								break;
							default:
								dockToBoatDistance = 0;
								break;
						}
						if (dockToBoatDistance > cleats[i].lineLength) {
							switch (cleats[i].connection) {
								case 'D':
									dockToBoatAngle = Math.Atan((cleats[i].yValue - (boatY - boatLength * Math.Sin(boatHeading - Math.PI + 0.8))) / (cleats[i].xValue - (boatX - boatLength * Math.Cos(boatHeading - Math.PI + 0.8))));
									break;
								case 'E':
									dockToBoatAngle = Math.Atan((cleats[i].yValue - (boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1))) / (cleats[i].xValue - (boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1))));
									break;
								case 'F':
									dockToBoatAngle = Math.Atan((cleats[i].yValue - (boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4))) / (cleats[i].xValue - (boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4))));
									break;
							}
							double extra = dockToBoatDistance - cleats[i].lineLength;
							xDifference = Math.Abs(extra * Math.Cos(dockToBoatAngle));
							yDifference = Math.Abs(extra * Math.Sin(dockToBoatAngle));
							switch (cleats[i].connection) {
								case 'D':
									boatBowXValue = boatX - boatLength * Math.Cos(boatHeading - Math.PI + 0.8);
									boatBowYValue = boatY - boatLength * Math.Sin(boatHeading - Math.PI + 0.8);
									break;
								case 'E':
									boatBowXValue = boatX - boatLength * 0.9 * Math.Cos(boatHeading - 1);
									boatBowYValue = boatY - boatLength * 0.9 * Math.Sin(boatHeading - 1);
									break;
								case 'F':
									boatBowXValue = boatX - boatLength * 2.0f * Math.Cos(boatHeading - 0.4);
									boatBowYValue = boatY - boatLength * 2.0f * Math.Sin(boatHeading - 0.4);
									break;
							}
							if ((collisionResult & 1) != 1 && boatBowXValue > cleats[i].xValue) {
								boatX = boatX - xDifference;
							}
							if ((collisionResult & 4) != 4 && boatBowXValue < cleats[i].xValue) {
								boatX = boatX + xDifference;
							}
							if ((collisionResult & 2) != 2 && boatBowYValue > cleats[i].yValue) {
								boatY = boatY - yDifference;
							}
							if ((collisionResult & 8) != 8 && boatBowYValue < cleats[i].yValue) {
								boatY = boatY + yDifference;
							}
						}
					}
				}
			}
			// The passing boat moves every tick, running or not; with speed 0 it stays where it
			// is.
			movingBoatX = movingBoatX - movingBoatSpeed;
			// Once it is wp[7] past the left edge, it reappears wp[5] beyond the right edge in a
			// randomly chosen lane.
			if (movingBoatX < -wp[7]) {
				if (rnd.Next(0, 2) == 1) {
					movingBoatX = wp[100] + wp[5];
					movingBoatY = hp[30];
				}
				else {
					movingBoatX = wp[100] + wp[5];
					movingBoatY = hp[46];
				}
			}
			// Repaints the whole scene through Run_Simulator on every tick.
			Refresh();
		}
	}
}
