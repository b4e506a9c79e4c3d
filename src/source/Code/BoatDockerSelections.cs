/*
 * Shows a maximized start-up form where the user picks boat, dock, thruster, tonnage, wind and
 * water conditions, and keeps those picks in a nine-line settings.txt file. When the form is
 * built, InitializeComponent fills the controls from that file, or writes a default file first if
 * reading throws. Each change handler copies all nine control values into the shared SETTINGS
 * instance and rewrites the whole file, so after any change the file holds the full current
 * selection. The Run Simulator button opens a Simulation_Screen form, and Program.Main starts the
 * application with this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalviNo
{
    // This form allows users to make initial user settings selections
    public class BoatDockerSelections : Form
    {
        /// <summary>
        /// Created in the constructor after the controls exist. Its fields stay null until the
        /// first change handler fills them, and nothing in this form calls readSettings.
        /// </summary>
        public SETTINGS settings;

        // The constructor initializes the class by reading in the settings.txt file to set initial user settings selections.
        public BoatDockerSelections()
        {
            // InitializeComponent reads settings.txt into local strings in the order BoatType,
            // DockType, ThrusterOptions, WaterSpeed, WaterHeading, WindSpeed, WindHeading,
            // TonnageSelection, WindGust. It sets each control's Text from them and only then
            // attaches that control's change handler, so loading the saved values does not set off
            // a write.
            InitializeComponent();
            // Must follow InitializeComponent only in the sense that no handler can run before the
            // form is shown, so settings is never touched while still null.
            settings = new SETTINGS();
        }

        // Event handler to change values associated with the water speed across settings and the settings.txt based upon user gui actions.
        private void WaterSpeed_TextChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            // Every field is copied, not just the one that changed, because writeSettings rewrites
            // all nine lines. Copying only the edited control would write null for the others on a
            // fresh SETTINGS, blanking those lines in the file. The same nine copies appear in
            // every handler below.
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            // WaterSpeed is a free text box and TextChanged fires on each keystroke. Typing "12"
            // therefore writes the file twice, first with "1" and then with "12", and an empty or
            // non-numeric entry is stored as typed.
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        /// <summary>Event handler to change values associated with the water heading across settings and the settings.txt based upon user gui actions.</summary>
        private void WaterHeading_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            // The heading is stored as the item's display text, one of the eight compass names
            // loaded into the list, not as an index or an angle.
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        // Event handler to change values associated with the wind speed across settings and the settings.txt based upon user gui actions.
        private void WindSpeed_TextChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            // As with water speed, each keystroke here rewrites the file with whatever text the
            // box holds at that moment.
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        /// <summary> Event handler to change values associated with the boat type across settings and the settings.txt based upon user gui actions.</summary>
        private void BoatType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            // Values are stored as displayed text, so renaming a list item changes what gets
            // written. An older file holding the previous wording would then show text that
            // matches no list item.
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        // Event handler to open the Simulation_Screen form based upon user gui actions.
        private void RunSimulator_Click(object sender, EventArgs e)
        {
            // Each click creates and shows a new instance modelessly, so several simulation
            // windows can be open at once and this form stays usable. No selections are passed to
            // the constructor.
            Simulation_Screen form_Simulation_Screen = new Simulation_Screen();
            form_Simulation_Screen.Show();
        }

        // Event handler to open a browser window to the training website.
        private void TutorialBlog_Click(object sender, EventArgs e)
        {
            // Hands the address to the operating system's default handler rather than opening it
            // inside the application.
            System.Diagnostics.Process.Start("http://marina-tutorials.example/training/");
        }

        // Event handler to change values associated with the dock configuration type across settings and the settings.txt based upon user gui actions.
        private void DockType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            // Dock choices include non-dock scenarios from the same list; whichever item text is
            // picked is what gets saved.
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        // Event handler to change values associated with the thruster options on the boat configuration, independent of the board dock configuration type across settings and the settings.txt based upon user gui actions.
        private void ThrusterOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        /// <summary> Event handler to change values associated with the wind heading across settings and the settings.txt based upon user gui actions.</summary>
        private void WindHeading_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        /// <summary>Event handler to change values associated with the hull tonnage across settings and the settings.txt based upon user gui actions.</summary>
        private void TonnageSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        /// <summary> Event handler to change values associated with the wind gust settings across settings and the settings.txt based upon user gui actions.</summary>
        private void WindGust_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update the settings structure.
            settings.BoatType = BoatType.Text;
            // The gust setting is saved as one of the two item texts, Wind Gust Off or Wind Gust
            // On, not as a boolean.
            settings.DockType = DockType.Text;
            settings.ThrusterOptions = ThrusterOptions.Text;
            settings.TonnageSelection = TonnageSelection.Text;
            settings.WaterHeading = WaterHeading.Text;
            settings.WaterSpeed = WaterSpeed.Text;
            settings.WindGust = WindGust.Text;
            settings.WindHeading = WindHeading.Text;
            settings.WindSpeed = WindSpeed.Text;

            // Write the updated control values to file. This ensures the simulation will start in the correct configuration.
            settings.writeSettings();
        }

        // The Dispose method clears the form if it is no longer needed.
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call (disposing true) releases the container; during
            // finalization, managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form call releases the window handle and the controls added to Controls.
            base.Dispose(disposing);
        }

        // This method builds the form's controls and loads their initial values from the settings.txt file.
        private void InitializeComponent()
        {
            this.WindowState = FormWindowState.Maximized;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoatDockerSelections));
            this.Logo = new System.Windows.Forms.PictureBox();
            this.DockType = new System.Windows.Forms.ComboBox();
            this.Dock_Type = new System.Windows.Forms.Label();
            this.Boat_Type = new System.Windows.Forms.Label();
            this.BoatType = new System.Windows.Forms.ComboBox();
            this.Thruster_Options = new System.Windows.Forms.Label();
            this.ThrusterOptions = new System.Windows.Forms.ComboBox();
            this.Tonnage_Selection = new System.Windows.Forms.Label();
            this.TonnageSelection = new System.Windows.Forms.ComboBox();
            this.Wind_Speed_Heading = new System.Windows.Forms.Label();
            this.Wind_Speed = new System.Windows.Forms.Label();
            this.WindSpeed = new System.Windows.Forms.TextBox();
            this.WindHeading = new System.Windows.Forms.ComboBox();
            this.WaterHeading = new System.Windows.Forms.ComboBox();
            this.WaterSpeed = new System.Windows.Forms.TextBox();
            this.Water_Speed = new System.Windows.Forms.Label();
            this.Water_Speed_Heading = new System.Windows.Forms.Label();
            this.RunSimulator = new System.Windows.Forms.Button();
            this.TutorialBlog = new System.Windows.Forms.Button();
            this.WindGust = new System.Windows.Forms.ComboBox();
            this.Wind_Gust = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // Logo
            // 
            this.Logo.Image = ((System.Drawing.Image)(resources.GetObject("Logo.Image")));
            this.Logo.Location = new System.Drawing.Point(213, 15);
            this.Logo.Margin = new System.Windows.Forms.Padding(4);
            this.Logo.Name = "Logo";
            this.Logo.Size = new System.Drawing.Size(437, 236);
            this.Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Logo.TabIndex = 0;
            this.Logo.TabStop = false;
            // 
            // Read Initial Control Values.
            // 
            string BoatType;
            string DockType;
            string ThrusterOptions;
            string WaterSpeed;
            string WindSpeed;
            string WaterHeading;
            string WindHeading;
            string TonnageSelection;
            string WindGust;

            // Create a reader.
            try
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader("settings.txt"))
                {
                    // Read in the settings.
                    BoatType = reader.ReadLine();
                    DockType = reader.ReadLine();
                    ThrusterOptions = reader.ReadLine();
                    WaterSpeed = reader.ReadLine();
                    WaterHeading = reader.ReadLine();
                    WindSpeed = reader.ReadLine();
                    WindHeading = reader.ReadLine();
                    TonnageSelection = reader.ReadLine();
                    WindGust = reader.ReadLine();

                    // Close the reader.
                    reader.Close();
                }
            }
            catch (Exception)
            {
                BoatType = "Twin Engine Inboard with Integrated Controls";
                DockType = "Standard Dock Configuration";
                ThrusterOptions = "Bow and Stern Thrusters";
                WaterSpeed = "0";
                WindSpeed = "0";
                WaterHeading = "North";
                WindHeading = "North";
                TonnageSelection = "Low Displacement (5 to 15 tons)";
                WindGust = "Wind Gust Off";

                // Create a writer.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter("settings.txt"))
                {
                    // Write the settings.
                    writer.WriteLine(BoatType);
                    writer.WriteLine(DockType);
                    writer.WriteLine(ThrusterOptions);
                    writer.WriteLine(WaterSpeed);
                    writer.WriteLine(WaterHeading);
                    writer.WriteLine(WindSpeed);
                    writer.WriteLine(WindHeading);
                    writer.WriteLine(TonnageSelection);
                    writer.WriteLine(WindGust);

                    // Close the writer.
                    writer.Close();
                }
            }
            
            // 
            // Dock_Type
            // 
            this.Dock_Type.AutoSize = true;
            this.Dock_Type.BackColor = System.Drawing.Color.DarkGray;
            this.Dock_Type.Font = new System.Drawing.Font("Arial", 16F);
            this.Dock_Type.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Dock_Type.Location = new System.Drawing.Point(84, 260);
            this.Dock_Type.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Dock_Type.Name = "Dock_Type";
            this.Dock_Type.Size = new System.Drawing.Size(252, 32);
            this.Dock_Type.TabIndex = 3;
            this.Dock_Type.Text = "Select a Dock Type";
            // 
            // DockType
            // 
            this.DockType.BackColor = System.Drawing.Color.DarkGray;
            this.DockType.Font = new System.Drawing.Font("Arial", 16F);
            this.DockType.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.DockType.FormattingEnabled = true;
            this.DockType.Items.AddRange(new object[] {
            "Standard Dock Configuration",
            "North Facing Dock Configuration",
            "Mooring Buoys",
            "Man Overboard",
            "Slow Moving Boat",
            "Medium Moving Boat",
            "Fast Moving Boat"});
            this.DockType.Location = new System.Drawing.Point(79, 294);
            this.DockType.Margin = new System.Windows.Forms.Padding(4);
            this.DockType.Name = "DockType";
            this.DockType.Size = new System.Drawing.Size(717, 40);
            this.DockType.TabIndex = 2;
            this.DockType.Text = DockType;
            this.DockType.SelectedIndexChanged += new System.EventHandler(this.DockType_SelectedIndexChanged);
            // 
            // Boat_Type
            // 
            this.Boat_Type.AutoSize = true;
            this.Boat_Type.Font = new System.Drawing.Font("Arial", 16F);
            this.Boat_Type.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Boat_Type.Location = new System.Drawing.Point(84, 362);
            this.Boat_Type.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Boat_Type.Name = "Boat_Type";
            this.Boat_Type.Size = new System.Drawing.Size(245, 32);
            this.Boat_Type.TabIndex = 4;
            this.Boat_Type.Text = "Select a Boat Type";
            // 
            // BoatType
            // 
            this.BoatType.BackColor = System.Drawing.Color.DarkGray;
            this.BoatType.Font = new System.Drawing.Font("Arial", 16F);
            this.BoatType.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.BoatType.FormattingEnabled = true;
            this.BoatType.Items.AddRange(new object[] {
            "Twin Engine Inboard with Integrated Controls",
            "Twin Engine Inboard with Separate Shifters/Throttles",
            "Single Engine I/O with Integrated Controls",
            "Single Engine I/O with Separate Shifter/Throttle"});
            this.BoatType.Location = new System.Drawing.Point(79, 396);
            this.BoatType.Margin = new System.Windows.Forms.Padding(4);
            this.BoatType.Name = "BoatType";
            this.BoatType.Size = new System.Drawing.Size(717, 40);
            this.BoatType.TabIndex = 5;
            this.BoatType.Text = BoatType;
            this.BoatType.SelectedIndexChanged += new System.EventHandler(this.BoatType_SelectedIndexChanged);
            // 
            // Thruster_Options
            // 
            this.Thruster_Options.AutoSize = true;
            this.Thruster_Options.Font = new System.Drawing.Font("Arial", 16F);
            this.Thruster_Options.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Thruster_Options.Location = new System.Drawing.Point(84, 468);
            this.Thruster_Options.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Thruster_Options.Name = "Thruster_Options";
            this.Thruster_Options.Size = new System.Drawing.Size(302, 32);
            this.Thruster_Options.TabIndex = 6;
            this.Thruster_Options.Text = "Select Thruster Options";
            // 
            // ThrusterOptions
            // 
            this.ThrusterOptions.BackColor = System.Drawing.Color.DarkGray;
            this.ThrusterOptions.Font = new System.Drawing.Font("Arial", 16F);
            this.ThrusterOptions.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.ThrusterOptions.FormattingEnabled = true;
            this.ThrusterOptions.Items.AddRange(new object[] {
            "Bow and Stern Thrusters",
            "Bow only Thrusters",
            "Stern only Thrusters",
            "No Thrusters"});
            this.ThrusterOptions.Location = new System.Drawing.Point(79, 503);
            this.ThrusterOptions.Margin = new System.Windows.Forms.Padding(4);
            this.ThrusterOptions.Name = "ThrusterOptions";
            this.ThrusterOptions.Size = new System.Drawing.Size(717, 40);
            this.ThrusterOptions.TabIndex = 7;
            this.ThrusterOptions.Text = ThrusterOptions;
            this.ThrusterOptions.SelectedIndexChanged += new System.EventHandler(this.ThrusterOptions_SelectedIndexChanged);
            // 
            // Tonnage_Selection
            // 
            this.Tonnage_Selection.AutoSize = true;
            this.Tonnage_Selection.Font = new System.Drawing.Font("Arial", 16F);
            this.Tonnage_Selection.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Tonnage_Selection.Location = new System.Drawing.Point(84, 581);
            this.Tonnage_Selection.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Tonnage_Selection.Name = "Tonnage_Selection";
            this.Tonnage_Selection.Size = new System.Drawing.Size(336, 32);
            this.Tonnage_Selection.TabIndex = 10;
            this.Tonnage_Selection.Text = "Make a Tonnage Selection";
            // 
            // TonnageSelection
            // 
            this.TonnageSelection.BackColor = System.Drawing.Color.DarkGray;
            this.TonnageSelection.Font = new System.Drawing.Font("Arial", 16F);
            this.TonnageSelection.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.TonnageSelection.FormattingEnabled = true;
            this.TonnageSelection.Items.AddRange(new object[] {
            "Low Displacement (5 to 15 tons)",
            "Medium Displacement (16 to 40 tons)",
            "High Displacement (41 to 60 tons)"});
            this.TonnageSelection.Location = new System.Drawing.Point(79, 617);
            this.TonnageSelection.Margin = new System.Windows.Forms.Padding(4);
            this.TonnageSelection.Name = "TonnageSelection";
            this.TonnageSelection.Size = new System.Drawing.Size(717, 40);
            this.TonnageSelection.TabIndex = 11;
            this.TonnageSelection.Text = TonnageSelection;
            this.TonnageSelection.SelectedIndexChanged += new System.EventHandler(this.TonnageSelection_SelectedIndexChanged);
            // 
            // Wind_Speed_Heading
            // 
            this.Wind_Speed_Heading.AutoSize = true;
            this.Wind_Speed_Heading.Font = new System.Drawing.Font("Arial", 16F);
            this.Wind_Speed_Heading.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Wind_Speed_Heading.Location = new System.Drawing.Point(1024, 263);
            this.Wind_Speed_Heading.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Wind_Speed_Heading.Name = "Wind_Speed_Heading";
            this.Wind_Speed_Heading.Size = new System.Drawing.Size(546, 32);
            this.Wind_Speed_Heading.TabIndex = 12;
            this.Wind_Speed_Heading.Text = "Choose a Wind Speed and a Wind Heading";
            // 
            // Wind_Speed
            // 
            this.Wind_Speed.AutoSize = true;
            this.Wind_Speed.Font = new System.Drawing.Font("Arial", 12F);
            this.Wind_Speed.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Wind_Speed.Location = new System.Drawing.Point(1031, 299);
            this.Wind_Speed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Wind_Speed.Name = "Wind_Speed";
            this.Wind_Speed.Size = new System.Drawing.Size(190, 23);
            this.Wind_Speed.TabIndex = 13;
            this.Wind_Speed.Text = "Wind Speed (knots):";
            // 
            // WindSpeed
            // 
            this.WindSpeed.BackColor = System.Drawing.Color.DarkGray;
            this.WindSpeed.Font = new System.Drawing.Font("Arial", 16F);
            this.WindSpeed.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.WindSpeed.Location = new System.Drawing.Point(1019, 326);
            this.WindSpeed.Margin = new System.Windows.Forms.Padding(4);
            this.WindSpeed.Name = "WindSpeed";
            this.WindSpeed.Size = new System.Drawing.Size(339, 38);
            this.WindSpeed.TabIndex = 14;
            this.WindSpeed.Text = WindSpeed;
            this.WindSpeed.TextChanged += new System.EventHandler(this.WindSpeed_TextChanged);
            // 
            // WindHeading
            // 
            this.WindHeading.BackColor = System.Drawing.Color.DarkGray;
            this.WindHeading.Font = new System.Drawing.Font("Arial", 16F);
            this.WindHeading.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.WindHeading.FormattingEnabled = true;
            this.WindHeading.Items.AddRange(new object[] {
            "North",
            "Northeast",
            "East",
            "Southeast",
            "South",
            "Southwest",
            "West",
            "Northwest"});
            this.WindHeading.Location = new System.Drawing.Point(1415, 326);
            this.WindHeading.Margin = new System.Windows.Forms.Padding(4);
            this.WindHeading.Name = "WindHeading";
            this.WindHeading.Size = new System.Drawing.Size(321, 40);
            this.WindHeading.TabIndex = 15;
            this.WindHeading.Text = WindHeading;
            this.WindHeading.SelectedIndexChanged += new System.EventHandler(this.WindHeading_SelectedIndexChanged);
            // 
            // WaterHeading
            // 
            this.WaterHeading.BackColor = System.Drawing.Color.DarkGray;
            this.WaterHeading.Font = new System.Drawing.Font("Arial", 16F);
            this.WaterHeading.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.WaterHeading.FormattingEnabled = true;
            this.WaterHeading.Items.AddRange(new object[] {
            "North",
            "Northeast",
            "East",
            "Southeast",
            "South",
            "Southwest",
            "West",
            "Northwest"});
            this.WaterHeading.Location = new System.Drawing.Point(1413, 465);
            this.WaterHeading.Margin = new System.Windows.Forms.Padding(4);
            this.WaterHeading.Name = "WaterHeading";
            this.WaterHeading.Size = new System.Drawing.Size(321, 40);
            this.WaterHeading.TabIndex = 19;
            this.WaterHeading.Text = WaterHeading;
            this.WaterHeading.SelectedIndexChanged += new System.EventHandler(this.WaterHeading_SelectedIndexChanged);
            // 
            // WaterSpeed
            // 
            this.WaterSpeed.BackColor = System.Drawing.Color.DarkGray;
            this.WaterSpeed.Font = new System.Drawing.Font("Arial", 16F);
            this.WaterSpeed.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.WaterSpeed.Location = new System.Drawing.Point(1017, 465);
            this.WaterSpeed.Margin = new System.Windows.Forms.Padding(4);
            this.WaterSpeed.Name = "WaterSpeed";
            this.WaterSpeed.Size = new System.Drawing.Size(339, 38);
            this.WaterSpeed.TabIndex = 18;
            this.WaterSpeed.Text = WaterSpeed;
            this.WaterSpeed.TextChanged += new System.EventHandler(this.WaterSpeed_TextChanged);
            // 
            // Water_Speed
            // 
            this.Water_Speed.AutoSize = true;
            this.Water_Speed.Font = new System.Drawing.Font("Arial", 12F);
            this.Water_Speed.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Water_Speed.Location = new System.Drawing.Point(1029, 438);
            this.Water_Speed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Water_Speed.Name = "Water_Speed";
            this.Water_Speed.Size = new System.Drawing.Size(199, 23);
            this.Water_Speed.TabIndex = 17;
            this.Water_Speed.Text = "Water Speed (knots):";
            // 
            // Water_Speed_Heading
            // 
            this.Water_Speed_Heading.AutoSize = true;
            this.Water_Speed_Heading.Font = new System.Drawing.Font("Arial", 16F);
            this.Water_Speed_Heading.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Water_Speed_Heading.Location = new System.Drawing.Point(1023, 402);
            this.Water_Speed_Heading.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Water_Speed_Heading.Name = "Water_Speed_Heading";
            this.Water_Speed_Heading.Size = new System.Drawing.Size(566, 32);
            this.Water_Speed_Heading.TabIndex = 16;
            this.Water_Speed_Heading.Text = "Choose a Water Speed and a Water Heading";
            // 
            // RunSimulator
            // 
            this.RunSimulator.BackColor = System.Drawing.Color.DarkGray;
            this.RunSimulator.Font = new System.Drawing.Font("Arial", 16F);
            this.RunSimulator.ForeColor = System.Drawing.Color.Navy;
            this.RunSimulator.Location = new System.Drawing.Point(1029, 84);
            this.RunSimulator.Margin = new System.Windows.Forms.Padding(4);
            this.RunSimulator.Name = "RunSimulator";
            this.RunSimulator.Size = new System.Drawing.Size(163, 96);
            this.RunSimulator.TabIndex = 20;
            this.RunSimulator.Text = "Run Simulator";
            this.RunSimulator.UseVisualStyleBackColor = true;
            this.RunSimulator.Click += new System.EventHandler(this.RunSimulator_Click);
            // 
            // TutorialBlog
            // 
            this.TutorialBlog.BackColor = System.Drawing.Color.DarkGray;
            this.TutorialBlog.Font = new System.Drawing.Font("Arial", 16F);
            this.TutorialBlog.ForeColor = System.Drawing.Color.Navy;
            this.TutorialBlog.Location = new System.Drawing.Point(1413, 84);
            this.TutorialBlog.Margin = new System.Windows.Forms.Padding(4);
            this.TutorialBlog.Name = "TutorialBlog";
            this.TutorialBlog.Size = new System.Drawing.Size(163, 96);
            this.TutorialBlog.TabIndex = 21;
            this.TutorialBlog.Text = "Tutorial / Blog";
            this.TutorialBlog.UseVisualStyleBackColor = true;
            this.TutorialBlog.Click += new System.EventHandler(this.TutorialBlog_Click);
            // 
            // WindGust
            // 
            this.WindGust.BackColor = System.Drawing.Color.DarkGray;
            this.WindGust.Font = new System.Drawing.Font("Arial", 16F);
            this.WindGust.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.WindGust.FormattingEnabled = true;
            this.WindGust.Items.AddRange(new object[] {
            "Wind Gust Off",
            "Wind Gust On"});
            this.WindGust.Location = new System.Drawing.Point(1017, 578);
            this.WindGust.Margin = new System.Windows.Forms.Padding(4);
            this.WindGust.Name = "WindGust";
            this.WindGust.Size = new System.Drawing.Size(717, 40);
            this.WindGust.TabIndex = 23;
            this.WindGust.Text = WindGust;
            this.WindGust.SelectedIndexChanged += new System.EventHandler(this.WindGust_SelectedIndexChanged);
            // 
            // Wind_Gust
            // 
            this.Wind_Gust.AutoSize = true;
            this.Wind_Gust.Font = new System.Drawing.Font("Arial", 16F);
            this.Wind_Gust.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Wind_Gust.Location = new System.Drawing.Point(1020, 543);
            this.Wind_Gust.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Wind_Gust.Name = "Wind_Gust";
            this.Wind_Gust.Size = new System.Drawing.Size(363, 32);
            this.Wind_Gust.TabIndex = 22;
            this.Wind_Gust.Text = "Make a Wind Gust Selection";
            // 
            // BoatDockerSelections
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(1816, 912);
            this.Controls.Add(this.WindGust);
            this.Controls.Add(this.Wind_Gust);
            this.Controls.Add(this.TutorialBlog);
            this.Controls.Add(this.RunSimulator);
            this.Controls.Add(this.WaterHeading);
            this.Controls.Add(this.WaterSpeed);
            this.Controls.Add(this.Water_Speed);
            this.Controls.Add(this.Water_Speed_Heading);
            this.Controls.Add(this.WindHeading);
            this.Controls.Add(this.WindSpeed);
            this.Controls.Add(this.Wind_Speed);
            this.Controls.Add(this.Wind_Speed_Heading);
            this.Controls.Add(this.TonnageSelection);
            this.Controls.Add(this.Tonnage_Selection);
            this.Controls.Add(this.ThrusterOptions);
            this.Controls.Add(this.Thruster_Options);
            this.Controls.Add(this.BoatType);
            this.Controls.Add(this.Boat_Type);
            this.Controls.Add(this.Dock_Type);
            this.Controls.Add(this.DockType);
            this.Controls.Add(this.Logo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BoatDockerSelections";
            this.Text = "TalviNo Selections";
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        /// <summary>
        /// The SETTINGS class holds and writes user setting controls.
        /// </summary>
        public class SETTINGS
        {
            /// <summary>
            /// The declaration order differs from the file order. What matters is the line sequence
            /// used by readSettings, writeSettings and InitializeComponent, and all three must keep
            /// WaterSpeed, WaterHeading, WindSpeed, WindHeading in that order or values land in the
            /// wrong fields.
            /// </summary>
            public String BoatType, DockType, ThrusterOptions, WaterSpeed, WindSpeed, WaterHeading, WindHeading, TonnageSelection, WindGust;

            /// <summary>
            /// The readSettings method reads in the settings.txt file and stores it in the selections structure members.
            /// </summary>
            public void readSettings()
            {

                // Create a reader.
                try {
                    // The relative name resolves against the process's current directory, so which
                    // file is read depends on where the application is started from.
                    using (System.IO.StreamReader reader = new System.IO.StreamReader("settings.txt"))
                    {
                        // Read in the settings.
                        BoatType = reader.ReadLine();
                        // ReadLine returns null once the file runs out, so a file shorter than
                        // nine lines leaves the later fields null instead of reaching the catch
                        // block.
                        DockType = reader.ReadLine();
                        ThrusterOptions = reader.ReadLine();
                        WaterSpeed = reader.ReadLine();
                        WaterHeading = reader.ReadLine();
                        WindSpeed = reader.ReadLine();
                        WindHeading = reader.ReadLine();
                        TonnageSelection = reader.ReadLine();
                        WindGust = reader.ReadLine();

                        // Close the reader.
                        reader.Close();
                    }
                }
                catch (Exception)
                {
                    // Runs when opening or reading throws, for example when the file does not
                    // exist. These defaults match the ones in InitializeComponent and are written
                    // back so the next read finds a complete file.
                    BoatType = "Twin Engine Inboard with Integrated Controls";
                    DockType = "Standard Dock Configuration";
                    ThrusterOptions = "Bow and Stern Thrusters";
                    WaterSpeed = "0";
                    WindSpeed = "0";
                    WaterHeading = "North";
                    WindHeading = "North";
                    TonnageSelection = "Low Displacement (5 to 15 tons)";
                    WindGust = "Wind Gust Off";

                    // Create a writer.
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter("settings.txt"))
                    {
                        // Write the settings.
                        writer.WriteLine(BoatType);
                        writer.WriteLine(DockType);
                        writer.WriteLine(ThrusterOptions);
                        writer.WriteLine(WaterSpeed);
                        writer.WriteLine(WaterHeading);
                        writer.WriteLine(WindSpeed);
                        writer.WriteLine(WindHeading);
                        writer.WriteLine(TonnageSelection);
                        writer.WriteLine(WindGust);

                        // Close the writer.
                        writer.Close();
                    }
                }
            }

            /// <summary>
            /// The writeSettings method stores the selections structure in the settings.txt file.
            /// </summary>
            public void writeSettings()
            {

                // Create a writer.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter("settings.txt"))
                {
                    // Write the settings.
                    writer.WriteLine(BoatType);
                    // A StreamWriter opened with only a path overwrites any existing file, so each
                    // call replaces all nine lines rather than appending to them.
                    writer.WriteLine(DockType);
                    writer.WriteLine(ThrusterOptions);
                    writer.WriteLine(WaterSpeed);
                    writer.WriteLine(WaterHeading);
                    writer.WriteLine(WindSpeed);
                    writer.WriteLine(WindHeading);
                    writer.WriteLine(TonnageSelection);
                    writer.WriteLine(WindGust);

                    // Close the writer.
                    writer.Close();
                }
            }

        }

        // Declare GUI objects. These objects hold user selections.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox Logo;
        /// <summary>
        /// In InitializeComponent, local strings with these same names hide these fields. There,
        /// the bare name means the loaded text and the this-qualified name means the control.
        /// </summary>
        private System.Windows.Forms.ComboBox DockType;
        /// <summary>
        /// Names with an underscore are caption labels; the matching names without one are the
        /// input controls that the handlers read.
        /// </summary>
        private System.Windows.Forms.Label Dock_Type;
        private System.Windows.Forms.Label Boat_Type;
        private System.Windows.Forms.ComboBox BoatType;
        private System.Windows.Forms.Label Thruster_Options;

        private System.Windows.Forms.ComboBox ThrusterOptions;
        private System.Windows.Forms.Label Tonnage_Selection;
        private System.Windows.Forms.ComboBox TonnageSelection;
        private System.Windows.Forms.Label Wind_Speed_Heading;
        private System.Windows.Forms.Label Wind_Speed;
        /// <summary>
        /// Both speeds use text boxes rather than lists, so any string can reach the settings file
        /// from these controls; this form does no numeric check.
        /// </summary>
        private System.Windows.Forms.TextBox WindSpeed;
        private System.Windows.Forms.ComboBox WindHeading;
        private System.Windows.Forms.ComboBox WaterHeading;
        private System.Windows.Forms.TextBox WaterSpeed;
        private System.Windows.Forms.Label Water_Speed;
        private System.Windows.Forms.Label Water_Speed_Heading;
        /// <summary>
        /// The buttons hold no selection; only the combo boxes and text boxes feed SETTINGS.
        /// </summary>
        private System.Windows.Forms.Button RunSimulator;
        private System.Windows.Forms.Button TutorialBlog;
        private System.Windows.Forms.ComboBox WindGust;
        private System.Windows.Forms.Label Wind_Gust;

    }
}
