/*
 * Turns gamepad state into simulated keyboard, mouse, vibration and application actions, following
 * a user-edited mapping grid. On the GUI thread, readMapping parses each grid row into a
 * mappingItem (a source control plus a destination) and into per-joystick axis lists. Both
 * readMapping and readMappingInSettings rebuild the help table that openHelp shows. On a timer
 * thread, simInput polls every joystick, fires the press or release handler for each item, then
 * flushes any pending wheel scrolls; moveMouse turns the axis lists into cursor steps. Actions
 * that touch forms are marshalled to the GUI thread through frm.Invoke, and the sensitivity mode
 * and step sizes are shared static state set by calcSensitivityXY.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace VelsaLin
{
	/// <summary>
	/// All members are static, so the whole process has one mapping and one sensitivity state. The
	/// volatile fields are shared between the GUI thread and the timer thread.
	/// </summary>
	static class Simulator
	{
		/// <summary>
		/// Main window set by init. It is used for Invoke marshalling, sound, configuration state
		/// and joystick or file error callbacks.
		/// </summary>
		private static MainForm  frm  = null;

		/// <summary>
		/// Joystick options polling states
		/// </summary>
		public  static volatile bool     sensitivity2 = false;
		/// <summary>
		/// Carries a radio command from the timer thread to runRadioCmd, because MethodInvoker
		/// takes no arguments. It is written just before the Invoke that reads it.
		/// </summary>
		public  static volatile string   radioCmd     = "";
		/// <summary>
		/// Holds one entry per grid row; readMapping rebuilds it, and simInput and
		/// checkIfAllReleased walk it. If readMapping stops early, the entries after the stopping
		/// row stay null, and simInput skips them.
		/// </summary>
		private static mappingItem[] mapItems;

		/// <summary>
		/// Axis sensitivity
		/// </summary>
		private static volatile float sensitivityX = 1;
		/// <summary>
		/// Multipliers for the quadratic step in moveMouse, copied from the Sensitivity 1 or
		/// Sensitivity 2 axis values by calcSensitivityXY.
		/// </summary>
		private static volatile float sensitivityY = 1;
		/// <summary>
		/// Low and high dead-zone bounds on raw axis values. Below the low bound a stick counts as
		/// pushed toward minus, and above the high bound toward plus. Triggers use only the high
		/// bound.
		/// </summary>
		public  static volatile int axisThresholdFromValue;
		public  static volatile int axisThresholdToValue;
		/// <summary>
		/// User settings for the two sensitivity modes. They take effect only when
		/// calcSensitivityXY copies them into sensitivityX/Y and keyStepX/Y.
		/// </summary>
		public  static volatile int sensitivity1AxisYValue;
		public  static volatile int sensitivity1AxisXValue;
		public  static volatile int sensitivity2AxisXValue;
		public  static volatile int sensitivity2AxisYValue;

		/// <summary>
		/// Mouse axis step
		/// </summary>
		private static volatile int      keyStepX = 0;
		/// <summary>
		/// Pixels moved per poll by MouseMove destinations. calcSensitivityXY sets each to a tenth
		/// of the active sensitivity, with a minimum of 1.
		/// </summary>
		private static volatile int      keyStepY = 0;

		// Help stuff
		private static HelpForm  helpForm  = null;

        // MelraRen keyboard file
        public static melrarenKeyboard_Form keyboardForm = null;

        /// <summary>
        /// current help table
        /// </summary>
        private static  HelpTable helpTable  = null;


        /// <summary>
        /// Functions imports required for scan code -> virtual key code translation
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern int MapVirtualKey(int uCode, int uMapType);

		/// <summary>
		/// Simulator init
		/// </summary>
		/// <param name="form">
		/// Receives a MainForm instance
		/// </param>
		public static void init(MainForm form)
		{
			// Only stores the form. simInput does nothing until readMapping has built mapItems,
			// and keyStepX/Y stay 0 until calcSensitivityXY runs.
			frm = form;
		}


		/// <summary>
		/// Returns the jstIndex value deduced from the string that was passed as a param.
		/// </summary>
		/// <param name="str">
		/// Contains the joystick string.
		/// </param>
		/// <returns>
		/// Returns the value: -1 if string is not compatible.
		/// </returns>
		private static int getJstIndex(string str)
		{
			// Reads the digits between the word Joystick and the next space. For "Joystick2 Button
			// A", Joystick is found at 0 and the space at 9; the digits start at 8, so
			// Substring(8, 1) gives "2". "Joystick Button A" yields an empty digit string and
			// returns -1. Non-digit text there makes Convert.ToInt32 throw, and the callers' catch
			// blocks log it.
			int currentPos=str.IndexOf("Joystick");
			if (currentPos == -1) {
				return -1;
			}
			int spaceIndex=str.IndexOf(" ",currentPos);
			if (spaceIndex == -1) {
				return -1;
			}
			// Skips the 8 characters of the word Joystick.
			currentPos=currentPos+8;
			string digits=str.Substring(currentPos,spaceIndex-currentPos);
			if (digits.Length == 0) {
				return -1;
			}
            return Convert.ToInt32(digits);
		}

		/// <summary>
		/// Prepares the content of the help table according to the current joystick mapping table.
		/// </summary>
		/// <param name="deviceIndex">
		/// Device index
		/// </param>
		/// <param name="output">
		/// Mouse/Keyboard control name or media type
		/// </param>
		/// <param name="description">
		/// Optional description
		/// </param>
		/// <param name="outStr">
		/// Concatenation string
		/// </param>
		private static void prepareHelpString(int deviceIndex, string output, string description, ref string outStr)
		{
			string str="";
			// Device 0 gets no prefix. Other joysticks are tagged, as in "(1) ", so help lines
			// from several pads can be told apart in one field.
			if (deviceIndex > 0) {
				str = "("+deviceIndex+") ";
			}
			// The user's Action description takes priority over the raw output name. A description
			// that is only the direction prefix ("Up: ") is empty.
			if (description.Length > 0 && !(description.EndsWith(": ") && output.StartsWith(description))){
				// Example: for D-pad Up with output "Keyboard W" and no action text, description
				// is "Up: ", and "Up: Keyboard W" starts with it, so the output is used. With the
				// action "Jump", the line reads "Up: Jump".
				str = str + description;
			}else{
				str = str + output;
			}
			// outStr is a ref into a helpTable field. The first entry replaces the "Not Assigned"
			// placeholder, and later ones are appended on new lines. The IndexOf test drops an
			// entry whose text already appears anywhere in the field, even as part of a longer
			// entry.
			if (outStr == "Not Assigned") {
				outStr    = str;
			}else if (outStr.IndexOf(str) == -1) {
				outStr    = outStr + "\n"+ str;
			}
		}


		/// <summary>
		/// Adds the specified help items in the help table according to the controller name.
		/// Called to build the help description on joystick help form.
		/// This function is called by the main GUI thread.
		/// </summary>
        /// <param name="deviceIndex">
        /// sub mapping Joystick index
        /// </param>
        /// <param name="input">
        /// Joystick control name
        /// </param>
        /// <param name="output">
        /// Mouse/Keyboard control name or media type
        /// </param>
        /// <param name="description">
        /// Optional description
        /// </param>
        private static void addHelp(int deviceIndex, string input, string output, string description)
		{
			// Maps a control name, with the JoystickN prefix already removed, to its help field.
			// The four D-pad directions share DPad_Str, and each stick's axes and half-axes share
			// one stick field. Both output and description therefore get a direction or axis
			// prefix so the entries stay distinguishable. Names that match no branch add nothing.
			if (input=="Button X") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.ButtonX_Str);
            }else if (input=="Button Y") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.ButtonY_Str);
            }else if (input=="Button A") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.ButtonA_Str);
            }else if (input=="Button B") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.ButtonB_Str);
            }else if (input=="Button Start") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.ButtonStart_Str);
            }else if (input=="Button Back") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.ButtonBack_Str);
            }else if (input=="StickBtn Left") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.StickLeftButton_Str);
            }else if (input=="StickBtn Right") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.StickRightButton_Str);
            }else if (input=="Bumper Left") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.BumperLeft_Str);
            }else if (input=="Bumper Right") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.BumperRight_Str);
            }else if (input=="Trigger Left") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.TriggerLeft_Str);
            }else if (input=="Trigger Right") {
                prepareHelpString(deviceIndex, output, description, ref helpTable.TriggerRight_Str);
            }else if (input=="D-pad Up") {
                prepareHelpString(deviceIndex, "Up: "+output, "Up: "+description, ref helpTable.DPad_Str);
            }else if (input=="D-pad Down") {
                prepareHelpString(deviceIndex, "Down: "+output, "Down: "+description, ref helpTable.DPad_Str);
            }else if (input=="D-pad Left") {
				prepareHelpString(deviceIndex, "Left: "+output, "Left: "+description, ref helpTable.DPad_Str);
            }else if (input=="D-pad Right") {
				prepareHelpString(deviceIndex, "Right: "+output, "Right: "+description, ref helpTable.DPad_Str);
            }else	if (input=="Stick Right X") {
				// Plain axis names come from mouse-axis rows. The half-axis names below, with [-]
				// or [+], come from rows where a stick direction acts as a button.
				prepareHelpString(deviceIndex, "X: "+output, "X: "+description, ref helpTable.StickRight_Str);
            }else	if (input=="Stick Right Y") {
				prepareHelpString(deviceIndex, "Y: "+output, "Y: "+description, ref helpTable.StickRight_Str);
            }else	if (input=="Stick Left X") {
				prepareHelpString(deviceIndex, "X: "+output, "X: "+description, ref helpTable.StickLeft_Str);
			}else if (input=="Stick Left Y") {
				prepareHelpString(deviceIndex, "Y: "+output, "Y: "+description, ref helpTable.StickLeft_Str);
			}else if (input=="Stick Left X [-]") {
				prepareHelpString(deviceIndex, "X[-]: "+output, "X[-]: "+description, ref helpTable.StickLeft_Str);
			}else if (input=="Stick Left X [+]") {
				prepareHelpString(deviceIndex, "X[+]: "+output, "X[+]: "+description, ref helpTable.StickLeft_Str);
			}else if (input=="Stick Left Y [-]") {
				prepareHelpString(deviceIndex, "Y[-]: "+output, "Y[-]: "+description, ref helpTable.StickLeft_Str);
			}else if (input=="Stick Left Y [+]") {
				prepareHelpString(deviceIndex, "Y[+]: "+output, "Y[+]: "+description, ref helpTable.StickLeft_Str);
			}else if (input=="Stick Right X [-]") {
				prepareHelpString(deviceIndex, "X[-]: "+output, "X[-]: "+description, ref helpTable.StickRight_Str);
			}else if (input=="Stick Right X [+]") {
				prepareHelpString(deviceIndex, "X[+]: "+output, "X[+]: "+description, ref helpTable.StickRight_Str);
			}else if (input=="Stick Right Y [-]") {
				prepareHelpString(deviceIndex, "Y[-]: "+output, "Y[-]: "+description, ref helpTable.StickRight_Str);
			}else if (input=="Stick Right Y [+]") {
				prepareHelpString(deviceIndex, "Y[+]: "+output, "Y[+]: "+description, ref helpTable.StickRight_Str);
			}

            return;
		}





		/// <summary>
		/// Read the mapping table data setup by the user in the GUI.
		/// This function is called by the main GUI thread.
		/// </summary>
		/// <param name="grid">
		/// Mapping table
		/// </param>
		public static void readMapping(DataGridView grid, EmbJoystick_XInput[] jst)
		{
			// A malformed row, such as an unparsable mouse button name, is logged here. It stops
			// processing of the remaining rows instead of propagating to the GUI.
			try {
				if (jst == null) {
					return;
				}
				// changeSensitivity toggles, so calling it while in mode 2 returns to mode 1 and
				// stops the looping sound whenever the mapping is reloaded.
				if (sensitivity2) {
					changeSensitivity();
				}
				// Empty previously accumulated axis data
				for (int jIndex=0; jIndex<jst.Length; jIndex++) {
					// Fresh lists replace the old ones, so axes from a previous mapping stop
					// driving moveMouse as soon as they are swapped.
					jst[jIndex].AxisInfoList_X = new List<AxisInfo>();
					jst[jIndex].AxisInfoList_Y = new List<AxisInfo>();
					jst[jIndex].wheel_value    = 0;			// reset scroll wheel
				}

				// The array is replaced as a whole before its entries are filled. simInput skips
				// entries that are still null.
				mapItems = new mappingItem[grid.Rows.Count];
				// Prepare new help table
				helpTable = new HelpTable();				
				for (int i=0; i < grid.Rows.Count; i++) {
					// An index past the last joystick reports an incompatible file and stops. The
					// later entries of mapItems stay null and the help table stays partial.
					int jstIndex = getJstIndex(grid.Rows[i].Cells["Joystick"].Value.ToString());
					if (jstIndex >= jst.Length) {
						frm.incompatibleFile();
						return;
					}
					mapItems[i] = new mappingItem();
					mapItems[i].JstIndex = jstIndex;
					// Rows are classified by the text after "JoystickN ". For Button rows, Source
					// is only the button name ("Joystick0 Button A" gives "A"), while addHelp
					// receives "Button A".
					if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Button ")!=-1){
						string controlStr=grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" Button ","");
						mapItems[i].SrcType = mappingItem.Types.Button;
						mapItems[i].Source  = controlStr;
						addHelp(jstIndex, grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ",""), grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
					}else if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" D-pad ")!=-1 ||
					          grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Bumper ")!=-1 ||
					          grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" StickBtn ")!=-1
				          ){
						// D-pad, bumper and stick-button rows keep the full control name as
						// Source, for example "D-pad Up". simInput passes it to getBtnState just
						// like button letters.
						string controlStr=grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ","");
						mapItems[i].SrcType = mappingItem.Types.Button;
						mapItems[i].Source  = controlStr;
						addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
					}else if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Stick ")!=-1){
						string controlStr=grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ","");
						// Without [-] or [+], the row maps a stick axis to a mouse axis. The axis
						// is recorded in AxisInfoList_X or AxisInfoList_Y, and SrcType is not
						// assigned here, so simInput does not poll this entry as a button.
						if (controlStr.IndexOf("[") == -1) {
							// The property name is the control name with spaces removed, e.g.
							// "Stick Left X" becomes StickLeftX. If no such property exists,
							// axisProperty is null and moveMouse skips that entry.
							PropertyInfo axisProperty=jst[jstIndex].GetType().GetProperty(controlStr.Replace(" ",""));
							// Only "X", "Y", "X Inverted" and "Y Inverted" are recognised. Any
							// other destination adds no axis entry but still gets a help line.
							string mouseAxis=grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString().Replace("Mouse Axis ","");
							AxisInfo axisInfo = new AxisInfo();
							if (mouseAxis=="X") {
								axisInfo.property   = axisProperty;
								axisInfo.isInverted = false;
								jst[jstIndex].AxisInfoList_X.Add(axisInfo);
							}else if (mouseAxis=="Y") {
								axisInfo.property   = axisProperty;
								axisInfo.isInverted = false;
								jst[jstIndex].AxisInfoList_Y.Add(axisInfo);
							}else if (mouseAxis=="X Inverted") {
								axisInfo.property   = axisProperty;
								axisInfo.isInverted = true;
								jst[jstIndex].AxisInfoList_X.Add(axisInfo);
							}else if (mouseAxis=="Y Inverted") {
								axisInfo.property   = axisProperty;
								axisInfo.isInverted = true;
								jst[jstIndex].AxisInfoList_Y.Add(axisInfo);
							}
							addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
						}else{
							addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
							// Stick used as button, must simulate 4 buttons
							mapItems[i].SrcType = mappingItem.Types.AxisToButton;
							// For "Stick Left X [-]", Direction becomes Minus and Source becomes
							// "StickLeftX", the property name that simInput reads by reflection.
							if (controlStr.IndexOf("[-]") != -1) {
								mapItems[i].Direction = mappingItem.Directions.Minus;
								controlStr = controlStr.Replace(" [-]","");
							}else if (controlStr.IndexOf("[+]") != -1) {
								mapItems[i].Direction = mappingItem.Directions.Plus;
								controlStr = controlStr.Replace(" [+]","");
							}
							mapItems[i].Source = controlStr.Replace(" ","");
						}
					}else if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Trigger ")!=-1){
						string controlStr=grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ","");
						// Triggers act as buttons. A Source such as "TriggerLeft" names the
						// property that simInput reads and compares with the high dead-zone bound.
						mapItems[i].SrcType = mappingItem.Types.TriggerToButton;
						mapItems[i].Source  = controlStr.Replace(" ","");
						addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
					}

					// Set destination info
					setDest(grid.Rows[i],mapItems[i],jst[jstIndex]);
				}

			} catch(Exception ex) {
				// An exception ends the rebuild, but the rows already processed stay active.
				UtilsUI.error_log(ex);
			}
		}



		/// <summary>
		/// Sets the destination type and target of mapItem parameter.
		/// </summary>
		/// <param name="row">DataGrid row data</param>
		/// <param name="item">Mapping item</param>
		private static void setDest(DataGridViewRow row, mappingItem item, EmbJoystick_XInput embJst)
		{
			// The destination cell is matched in order, by substring or by exact text. A value
			// that matches no branch, including a mouse-axis destination, leaves DestType and
			// Target as constructed.
			if (row.Cells["Keyboard_Mouse"].Value.ToString().IndexOf("Keyboard ")!=-1){
				// File compatibility with older version without Keyboard or Mouse words
				string tmpKey=row.Cells["Keyboard_Mouse"].Value.ToString().Replace("Keyboard ","");
				item.DestType = mappingItem.Types.Keyboard;
				keyboardInput.decodeKey(tmpKey, ref item);
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString().IndexOf("Mouse ")!=-1){
				string cmdStr=row.Cells["Keyboard_Mouse"].Value.ToString().Replace("Mouse ","");
				if (cmdStr=="Wheel Up") {
					item.DestType = mappingItem.Types.MouseWheelUp;
					item.Target   = null;
				}else if (cmdStr=="Wheel Down") {
					item.DestType = mappingItem.Types.MouseWheelDown;
					item.Target   = null;
				}else if (cmdStr=="Move Up" || cmdStr=="Move Down" || cmdStr=="Move Left" || cmdStr=="Move Right") {
					item.Target   = null;
					if (cmdStr=="Move Up") {
						item.DestType = mappingItem.Types.MouseMoveUp;
					}else if (cmdStr=="Move Down") {
						item.DestType = mappingItem.Types.MouseMoveDown;
					}else if (cmdStr=="Move Left") {
						item.DestType = mappingItem.Types.MouseMoveLeft;
					}else if (cmdStr=="Move Right") {
						item.DestType = mappingItem.Types.MouseMoveRight;
					}
				}else if (cmdStr.IndexOf("Axis ")==-1){
					// Mouse axes are handled separately
					item.DestType  = mappingItem.Types.MouseButton;
                    // The text must be a MouseButtons member name such as "Left" or "Right".
                    // Otherwise Enum.Parse throws ArgumentException, which readMapping's catch
                    // logs.
                    item.Target    = Enum.Parse(typeof(MouseButtons), cmdStr);
				}
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Sensitivity 1/2") {
				// On release, this destination toggles between the two sensitivity modes.
				item.DestType = mappingItem.Types.Mouse2;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="MelraRen Keyboard") {
				item.DestType = mappingItem.Types.MelraRenKeyboard;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Kbd Left") {
				item.DestType = mappingItem.Types.KbdLeft;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Kbd Right") {
				item.DestType = mappingItem.Types.KbdRight;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Kbd Row1 Select") {
				item.DestType = mappingItem.Types.kbdRow1Select;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Kbd Row2 Select") {
				item.DestType = mappingItem.Types.kbdRow2Select;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Kbd Row3 Select") {
				item.DestType = mappingItem.Types.kbdRow3Select;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Kbd Row4 Select") {
				item.DestType = mappingItem.Types.kbdRow4Select;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Kbd Row5 Select") {
				item.DestType = mappingItem.Types.kbdRow5Select;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Help") {
				item.DestType = mappingItem.Types.Help;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString()=="Next Configuration") {
				item.DestType = mappingItem.Types.NextConfig;
				item.Target   = null;
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString().IndexOf("Vib_")!=-1) {
				item.DestType = mappingItem.Types.Vibration;
				// The Vib_ string is converted into force parameter text once, here. simInput only
				// passes the stored string on to sendForce.
				item.Target = addForce_XInput(row.Cells["Keyboard_Mouse"].Value.ToString());
			}else if (row.Cells["Keyboard_Mouse"].Value.ToString().IndexOf("Radio ")!=-1) {
				// The command text after "Radio " is stored as Target and handed to the main form
				// on the first poll of a press.
				item.Target  = row.Cells["Keyboard_Mouse"].Value.ToString().Replace("Radio ","");
				item.DestType = mappingItem.Types.Radio;
			}
		}




		/// <summary>
		/// Simulate Keyboard, Mouse events from the Joystick controller.
		/// Runs on a timer thread
		/// </summary>
        /// <param name="jst">
        /// Joystick object array
        /// </param>
        public static void simInput(EmbJoystick_XInput[] jst)
		{
			// Each call refreshes every joystick, evaluates each mapping item against the new
			// state, and then sends any scroll the items requested.
			try {
				if (mapItems == null) {
					return;
				}
				if (jst == null) {
					return;
				}
				for (int j=0; j<jst.Length; j++) {
					// A failed update is reported to the form, and polling carries on with the
					// remaining steps.
					if (!jst[j].UpdateStatus()) {
						frm.onJoystickMissing(j);
					}
				}
				for (int i=0; i<mapItems.Length; i++) {
					int jstIndex = 0;
					if (mapItems[i] != null){
						jstIndex = mapItems[i].JstIndex;
						// Button items are level-triggered: any non-zero state counts as pressed.
						// The handlers decide whether a repeated press or release does anything.
						if (mapItems[i].SrcType == mappingItem.Types.Button) {
							if (jst[jstIndex].getBtnState(mapItems[i].Source) > 0) {
								onJoystickCtrlPressed(mapItems[i],jst[jstIndex]);
							}else{
								onJoystickCtrlReleased(mapItems[i],jst[jstIndex]);
							}
						}else if (mapItems[i].SrcType == mappingItem.Types.AxisToButton) {
                            // Only items whose DestType is one of these values are polled for
                            // stick sources. Any other DestType is ignored.
                            if (mapItems[i].DestType == mappingItem.Types.Keyboard         ||
                                mapItems[i].DestType == mappingItem.Types.MouseButton      ||
                                mapItems[i].DestType == mappingItem.Types.MouseWheelUp     ||
                                mapItems[i].DestType == mappingItem.Types.MouseWheelDown   ||
                                mapItems[i].DestType == mappingItem.Types.Mouse2           ||
                                mapItems[i].DestType == mappingItem.Types.MelraRenKeyboard      ||
                                mapItems[i].DestType == mappingItem.Types.KbdLeft          ||
                                mapItems[i].DestType == mappingItem.Types.KbdRight         ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow1Select    ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow2Select    ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow3Select    ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow4Select    ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow5Select    ||
                                mapItems[i].DestType == mappingItem.Types.NextConfig       ||
                                mapItems[i].DestType == mappingItem.Types.Help             ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveUp      ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveDown    ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveLeft    ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveRight   ||
                                mapItems[i].DestType == mappingItem.Types.Vibration        ||
                                mapItems[i].DestType == mappingItem.Types.Radio 
                                 ) {
                                // Source holds the property name built in readMapping, for example
                                // StickLeftX. A name with no matching property is skipped.
                                PropertyInfo axisProperty = jst[jstIndex].GetType().GetProperty(mapItems[i].Source.ToString());
                                if (axisProperty != null) {
                                    // Example with bounds -8000 and 8000: a value of -12000
                                    // presses a Minus item, 12000 presses a Plus item, and any
                                    // value from -8000 to 8000 releases both.
                                    int axisValue = (int)axisProperty.GetValue(jst[jstIndex], null);
                                    // axisThresholdFromValue and axisThresholdToValue are the low and
                                    // high dead-zone bounds; a Minus item presses below the low
                                    // bound and a Plus item above the high bound.
                                    if ((axisValue < axisThresholdFromValue && mapItems[i].Direction == mappingItem.Directions.Minus) ||
                                        (axisValue > axisThresholdToValue && mapItems[i].Direction == mappingItem.Directions.Plus)) {
                                        // AxisToButton ********** Map Button Pressed *******************
                                        onJoystickCtrlPressed(mapItems[i], jst[jstIndex]);
                                    } else {
                                        // AxisToButton ********** Map Button Released ****************
                                        onJoystickCtrlReleased(mapItems[i], jst[jstIndex]);
                                    }
                                }
                            }
							
						}else if (mapItems[i].SrcType == mappingItem.Types.TriggerToButton) {
                            if (mapItems[i].DestType == mappingItem.Types.Keyboard ||
                                mapItems[i].DestType == mappingItem.Types.MouseButton ||
                                mapItems[i].DestType == mappingItem.Types.MouseWheelUp ||
                                mapItems[i].DestType == mappingItem.Types.MouseWheelDown ||
                                mapItems[i].DestType == mappingItem.Types.Mouse2 ||
                                mapItems[i].DestType == mappingItem.Types.MelraRenKeyboard ||
                                mapItems[i].DestType == mappingItem.Types.KbdLeft ||
                                mapItems[i].DestType == mappingItem.Types.KbdRight ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow1Select ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow2Select ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow3Select ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow4Select ||
                                mapItems[i].DestType == mappingItem.Types.kbdRow5Select ||
                                mapItems[i].DestType == mappingItem.Types.NextConfig    ||
                                mapItems[i].DestType == mappingItem.Types.Help          ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveUp   ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveDown ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveLeft ||
                                mapItems[i].DestType == mappingItem.Types.MouseMoveRight||
                                mapItems[i].DestType == mappingItem.Types.Vibration     ||
                                mapItems[i].DestType == mappingItem.Types.Radio
                                 ) {
                                PropertyInfo triggerProperty = jst[jstIndex].GetType().GetProperty(mapItems[i].Source.ToString());
                                if (triggerProperty != null) {
                                    int trigValue = (int)triggerProperty.GetValue(jst[jstIndex], null);
                                    // Triggers have only a pressed side, which uses the same high
                                    // bound as the sticks.
                                    if (trigValue > axisThresholdToValue) {
                                        // TriggerToButton ********** Map Button Pressed *******************
                                        onJoystickCtrlPressed(mapItems[i], jst[jstIndex]);
                                    } else {
                                        // TriggerToButton ********** Map Button Released *******************
                                        onJoystickCtrlReleased(mapItems[i], jst[jstIndex]);
                                    }
                                }
                            }
						}
					}
				}
				// Wheel values set by the handlers above are sent after all items. If several
				// wheel items of one joystick are held, the last one evaluated decides the
				// direction for this tick.
				for (int j=0; j<jst.Length; j++) {
					scrollWheel(jst[j]);
				}
			} catch(Exception ex) {
				UtilsUI.error_log(ex);
			}
		}


		/// <summary>
		/// Function invoked when the mapping controller is pressed
		/// </summary>
		/// <param name="item">Mapping item</param>
		/// <param name="embJst">The Joystick</param>
		private static void onJoystickCtrlPressed(mappingItem item, EmbJoystick_XInput embJst)
		{
			// Called on every poll while the control is active, so each destination chooses
			// between repeating and one-shot behaviour. Keyboard keys send a key-down every poll.
			// Mouse buttons, vibration and radio act only on the first poll. Most GUI actions only
			// set Pressed and run on release.
			if (item.DestType == mappingItem.Types.Keyboard) {
				item.Pressed = true;
				keyboardInput.SendKeyDown(item);
			}else if (item.DestType == mappingItem.Types.MouseButton && !item.Pressed) {
				item.Pressed = true;
				mouseInput.SimulateMouseDown((MouseButtons)item.Target,0,0);
			}else if (item.DestType == mappingItem.Types.MouseWheelUp) {
				// ScrollCount paces the wheel. At counts 0, 5 and 10 the item requests one
				// 120-unit notch, so a held control scrolls on its 1st, 6th and 11th poll.
				// scrollWheel sends and clears the value.
				if (item.ScrollCount % 5 == 0) {
					item.Pressed = true;
					embJst.wheel_value = 120;
				}
				item.ScrollCount++;
			}else if (item.DestType == mappingItem.Types.MouseWheelDown) {
				if (item.ScrollCount % 5 == 0) {
					item.Pressed = true;
					embJst.wheel_value = -120;
				}
				item.ScrollCount++;
			}else if (item.DestType == mappingItem.Types.Mouse2) {
				// Setting Pressed only arms the action; onJoystickCtrlReleased performs it when
				// the control is let go.
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.Help) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.MelraRenKeyboard) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.KbdLeft) {
				item.Pressed = true;
				// KbdLeft and KbdRight run on every poll while held. They run on the GUI thread
				// because they touch the keyboard form, and Invoke blocks the timer thread until
				// they finish.
				frm.Invoke(new MethodInvoker(onKbdLeft));
			}else if (item.DestType == mappingItem.Types.KbdRight) {
				item.Pressed = true;
				frm.Invoke(new MethodInvoker(onKbdRight));
			}else if (item.DestType == mappingItem.Types.kbdRow1Select) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.kbdRow2Select) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.kbdRow3Select) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.kbdRow4Select) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.kbdRow5Select) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.NextConfig) {
				item.Pressed = true;
			}else if (item.DestType == mappingItem.Types.MouseMoveUp   ||
			          item.DestType == mappingItem.Types.MouseMoveDown ||
			          item.DestType == mappingItem.Types.MouseMoveLeft ||
			          item.DestType == mappingItem.Types.MouseMoveRight) {
				// Pressed is never set for movement, so release does nothing, and the cursor moves
				// one keyStep per poll while the control is held.
				moveMouseFromKey(item.DestType);
			}else if (item.DestType == mappingItem.Types.Vibration) {
				if (!item.Pressed){
					item.Pressed = true;
					// The force starts once per press, and the release handler stops it.
					embJst.sendForce((string)item.Target);
				}
			}else if (item.DestType == mappingItem.Types.Radio) {
				if (!item.Pressed){
					item.Pressed = true;
					// radioCmd must be set before Invoke, since runRadioCmd reads it on the GUI
					// thread.
					Simulator.radioCmd = (string)item.Target;
					frm.Invoke(new MethodInvoker(runRadioCmd));
				}
			}
		}




		/// <summary>
		/// Switch between normal and sensitivity2 mode
		/// </summary>
		private static void changeSensitivity()
		{
          
			// Flips sensitivity2 and recomputes the steps through calcSensitivityXY. When the
			// sound box is checked, mode 2 starts the form's sound looping and mode 1 stops it.
			// Any exception is swallowed; for example, before init the flag still flips but the
			// sound step fails silently.
			try {
				if (!sensitivity2){
					sensitivity2 = true;
					calcSensitivityXY();
					if (frm.sound_checkBox.Checked && frm.simpleSound != null) {
						frm.simpleSound.PlayLooping(); 
					}
				}else{
					sensitivity2 = false;
					calcSensitivityXY();
					if (frm.sound_checkBox.Checked && frm.simpleSound != null) {
						frm.simpleSound.Stop();
					}
				}
			} catch {}
		}



		/// <summary>
		/// Open the joystick help window
		/// </summary>
		public static void openHelp()
		{
			// Toggles the help window. The first call shows a window built from a clone of
			// helpTable, and the next call closes it. Only the clone gets AppName, such as
			// "Configuration 2 for" plus the full app name in auto-config mode, or "Default
			// Configuration" for the default configuration.
			if (helpForm == null) {
				HelpTable tmpHelpTable = (HelpTable)helpTable.Clone();
				if (frm.autoConfig_checkBox.Checked){
					if (frm.currentConfig.name == "default"){
						tmpHelpTable.AppName = "Default Configuration";
					}else{
						tmpHelpTable.AppName = "Configuration "+frm.currentConfig.index+" for "+UtilsUI.getFullAppName(frm.currentConfig.name);
					}
				}else{
					tmpHelpTable.AppName = "Configuration "+UtilsUI.getFullAppName(frm.currentConfig.name);
				}
				helpForm = new HelpForm(tmpHelpTable);
				// Show(frm) makes the main form the owner of the help window.
				helpForm.Show(frm);
			}else{
				helpForm.Close();
				helpForm=null;
			}
		}




		/// <summary>
		/// Handle the MelraRen Keyboard form closing
		/// </summary>
        private static void onKbdClosing(Object sender, EventArgs e)
        {
            // Runs when the keyboard form raises kbdClosing. It closes the form's static state
            // timer, sets remoteClosing before Close, and clears keyboardForm, so the next
            // openMelraRenKeyboard creates a new form.
            melrarenKeyboard_Form.checkStatesTimer.Close();
            melrarenKeyboard_Form.remoteClosing = true;
            keyboardForm.Close();
			keyboardForm = null;
        }


		/// <summary>
		/// Open the joystick MelraRen Keyboard window
		/// </summary>
		private static void openMelraRenKeyboard()
		{
			// Toggles the on-screen keyboard. A missing or stopped form is replaced by a new one,
			// but only when the auto-config box is checked. A running form is closed the same way
			// onKbdClosing closes it.
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				if (frm.autoConfig_checkBox.Checked){
                    keyboardForm = new melrarenKeyboard_Form();
                    keyboardForm.kbdClosing += new EventHandler(onKbdClosing);
                    keyboardForm.Show();
				}
			}else{
                melrarenKeyboard_Form.checkStatesTimer.Close();
                melrarenKeyboard_Form.remoteClosing = true;
                keyboardForm.Close();
                keyboardForm =  null;
            }
		}


		/// <summary>
		/// Handle left direction
		/// </summary>
		private static void onKbdLeft()
		{
			// These handlers run on the GUI thread through Invoke. They ignore the call when the
			// keyboard form is absent or not running.
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
            keyboardForm.onStickLeft();
		}

		/// <summary>
		/// Handle right direction
		/// </summary>
		private static void onKbdRight()
		{
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
            keyboardForm.onStickRight();
		}

		/// <summary>
		/// Handle stick release
		/// </summary>
		private static void onStickReleased()
		{
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
            keyboardForm.onStickReleased();
		}

		/// <summary>
		/// Handle kbd row1 select
		/// </summary>
		private static void onKbdRow1Select()
		{
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
            // Row selects fire on release. The form returns the key for the given row index, 0 for
            // row 1 up to 4 for row 5, and sendKbdInput taps that key.
            sendKbdInput(keyboardForm.onButtonPressed(0));
		}
		
		/// <summary>
		/// Handle kbd row2 select
		/// </summary>
		private static void onKbdRow2Select()
		{
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
			sendKbdInput(keyboardForm.onButtonPressed(1));
		}
		/// <summary>
		/// Handle kbd row3 select
		/// </summary>
		private static void onKbdRow3Select()
		{
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
			sendKbdInput(keyboardForm.onButtonPressed(2));
		}
		/// <summary>
		/// Handle kbd row4 select
		/// </summary>
		private static void onKbdRow4Select()
		{
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
			sendKbdInput(keyboardForm.onButtonPressed(3));
		}
		/// <summary>
		/// Handle kbd row5 select
		/// </summary>
		private static void onKbdRow5Select()
		{
			if (keyboardForm == null || melrarenKeyboard_Form.isRunning==false) {
				return;
			}
			sendKbdInput(keyboardForm.onButtonPressed(4));
		}

		/// <summary>
		/// Simulate button press
		/// </summary>
		private static void sendKbdInput(Keys value)
		{
			// A throwaway item carries only the key in Target. Key-down and key-up are sent back
			// to back, so the key is tapped once.
			mappingItem item = new mappingItem();
			item.Target      = value;
			keyboardInput.SendKeyDown(item);
			keyboardInput.SendKeyUp(item);
		}


		/// <summary>
		/// Function invoked to load the next config file
		/// </summary>
		private static void LoadNextConfig()
		{
            // Does nothing without a loaded file path. getNextConfigFilePath updates newIndex by
            // reference. Indexes 1 to 3 get their own tray icon, and any other index gets the
            // plain gamepad icon. The index is stored before loadConfig, and the label shows the
            // name and index afterwards.
            if (frm.filePath != ""){
				int newIndex=1;
			    string configPath = UtilsUI.getNextConfigFilePath(frm.filePath, ref newIndex);
				if (newIndex == 1) {
					frm.notifyIcon1.Icon = Properties.Resources.config1;
				}else if (newIndex == 2) {
					frm.notifyIcon1.Icon = Properties.Resources.config2;
				}else if (newIndex == 3) {
					frm.notifyIcon1.Icon = Properties.Resources.config3;
				}else {
					frm.notifyIcon1.Icon = Properties.Resources.gamepadIcon;
				}
				frm.currentConfig.index = newIndex;
                frm.loadConfig(configPath);
                frm.autoConfig_label.Text = frm.currentConfig.name + " " + frm.currentConfig.index;
			}
		}


		/// <summary>
		/// Switch the current radio power
		/// </summary>
		private static void runRadioCmd()
		{
			// Runs on the GUI thread through Invoke and reads the command that
			// onJoystickCtrlPressed stored in radioCmd.
			frm.controlRadioFromJoystick(radioCmd);
		}


		/// <summary>
		/// Function invoked when the mapping controller is released
		/// </summary>
		/// <param name="item">Mapping Item</param>
		/// <param name="embJst">The Joystick</param>
		private static void onJoystickCtrlReleased(mappingItem item, EmbJoystick_XInput embJst)
		{
            // Only items marked as pressed are released, so release calls on idle controls do
            // nothing. Help, sensitivity, configuration, keyboard-form and row-select actions
            // happen here, each marshalled to the GUI thread.
            if (item.Pressed)
            {
                if (item.DestType == mappingItem.Types.Keyboard)
                {
                    item.Pressed = false;
                    keyboardInput.SendKeyUp(item);
                }
                else if (item.DestType == mappingItem.Types.MouseButton)
                {
                    item.Pressed = false;
                    mouseInput.SimulateMouseUp((MouseButtons)item.Target, 0, 0);
                }
                else if (item.DestType == mappingItem.Types.MouseWheelUp)
                {
                    item.Pressed = false;
                    embJst.wheel_value = 0;            // Don't forget to cancel scroll
                    // Resetting ScrollCount makes the next press scroll on its first poll.
                    item.ScrollCount = 0;
                }
                else if (item.DestType == mappingItem.Types.MouseWheelDown)
                {
                    item.Pressed = false;
                    embJst.wheel_value = 0;            // Don't forget to cancel scroll
                    item.ScrollCount = 0;
                }
                else if (item.DestType == mappingItem.Types.Mouse2)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(changeSensitivity));
                }
                else if (item.DestType == mappingItem.Types.Help)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(openHelp));
                }
                else if (item.DestType == mappingItem.Types.MelraRenKeyboard)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(openMelraRenKeyboard));
                }
                else if (item.DestType == mappingItem.Types.KbdLeft)
                {
                    item.Pressed = false;
                    // Both KbdLeft and KbdRight end with onStickReleased.
                    frm.Invoke(new MethodInvoker(onStickReleased));
                }
                else if (item.DestType == mappingItem.Types.KbdRight)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(onStickReleased));
                }
                else if (item.DestType == mappingItem.Types.kbdRow1Select)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(onKbdRow1Select));
                }
                else if (item.DestType == mappingItem.Types.kbdRow2Select)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(onKbdRow2Select));
                }
                else if (item.DestType == mappingItem.Types.kbdRow3Select)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(onKbdRow3Select));
                }
                else if (item.DestType == mappingItem.Types.kbdRow4Select)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(onKbdRow4Select));
                }
                else if (item.DestType == mappingItem.Types.kbdRow5Select)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(onKbdRow5Select));
                }
                else if (item.DestType == mappingItem.Types.NextConfig)
                {
                    item.Pressed = false;
                    frm.Invoke(new MethodInvoker(LoadNextConfig));
                }
                else if (item.DestType == mappingItem.Types.Vibration)
                {
                    item.Pressed = false;
                    embJst.stopForce((string)item.Target);
                }
                else if (item.DestType == mappingItem.Types.Radio)
                {
                    // Radio commands run once per press; release only re-arms the item.
                    item.Pressed = false;
                }
            }
        }



		/// <summary>
		/// Simulates mouse cursor movements from keyboard key states
		/// </summary>
		/// <param name="key">Keyboard key</param>
		private static void moveMouseFromKey(mappingItem.Types key)
		{
			// Down passes a positive Y step and Right a positive X step, of size keyStepY and
			// keyStepX respectively.
			if (key == mappingItem.Types.MouseMoveDown) {
				mouseInput.SimulateMouseMove(0, +keyStepY);
			}else if (key == mappingItem.Types.MouseMoveUp) {
				mouseInput.SimulateMouseMove(0, -keyStepY);
			}else if (key == mappingItem.Types.MouseMoveLeft) {
				mouseInput.SimulateMouseMove(-keyStepX, 0);
			}else if (key == mappingItem.Types.MouseMoveRight) {
				mouseInput.SimulateMouseMove(+keyStepX, 0);
			}
		}




		/// <summary>
		/// Simulates mouse cursor movements from the Joystick
		/// </summary>
		/// <param name="embJst">The Joystick</param>
		public static void moveMouse(EmbJoystick_XInput embJst)
		{
			// Walks AxisInfoList_X and AxisInfoList_Y in pairs and sends one move per pair. With
			// two X axes and one Y axis, the second move has stepY 0. An axis inside the dead zone
			// contributes a step of 0, and a pair with both steps at 0 sends nothing.
			try {
				double unit = 0.000000001;
				int stepX = 0;
				int stepY = 0;
				using (IEnumerator<AxisInfo> enumX = embJst.AxisInfoList_X.GetEnumerator())
				using (IEnumerator<AxisInfo> enumY = embJst.AxisInfoList_Y.GetEnumerator()) {
					bool hasX;
					bool hasY;
					// The loop runs once more than the longer list; that last pass has no axis and
					// sends nothing. With both lists empty, nothing moves.
					do {
						// X and Y axis lists are walked side by side
						hasX = enumX.MoveNext();
						stepX = 0;
						if (hasX && enumX.Current.property != null) {
							AxisInfo axisX = enumX.Current;
							int axisValue = (int)axisX.property.GetValue(embJst, null);
							if (axisValue < axisThresholdFromValue) {
								// Quadratic response below the low dead-zone bound: step = 1e-9 *
								// sensitivityX * distance². For example, with sensitivityX 50 and distance 10000,
								// 1e-9 * 50 * 1e8 = 5 pixels. Any step under 1 is raised to 1, so
								// the cursor always moves at least one pixel once outside the dead
								// zone.
								double rawStep = unit*sensitivityX*Math.Pow((axisThresholdFromValue-(axisValue)),2);
								if (rawStep < 1) {
									rawStep = 1;
								}
								// A non-inverted axis gives a negative step below the low bound
								// and a positive step above the high bound; isInverted swaps the
								// signs.
								if (!axisX.isInverted) {
									stepX = -Convert.ToInt32(Math.Round(rawStep));
								}else{
									stepX = Convert.ToInt32(Math.Round(rawStep));
								}
							}else if (axisValue > axisThresholdToValue) {
								// Example above the high bound: with bound 8000, value 9000 and
								// sensitivityX 50, 1e-9 * 50 * 1000² = 0.05. That is raised to 1,
								// so stepX is +1 for a non-inverted axis.
								double rawStep = unit*sensitivityX*Math.Pow((axisValue-(axisThresholdToValue)),2);
								if (rawStep < 1) {
									rawStep = 1;
								}
								if (!axisX.isInverted) {
									stepX = Convert.ToInt32(Math.Round(rawStep));
								}else{
									stepX = -Convert.ToInt32(Math.Round(rawStep));
								}
							}
						}

						hasY = enumY.MoveNext();
						stepY = 0;
						if (hasY && enumY.Current.property != null) {
							AxisInfo axisY = enumY.Current;
							int axisValue = (int)axisY.property.GetValue(embJst, null);
							if (axisValue < axisThresholdFromValue) {
								// Y uses the same formula and sign rules with sensitivityY.
								double rawStep = unit*sensitivityY*Math.Pow((axisThresholdFromValue-(axisValue)),2);
								if (rawStep < 1) {
									rawStep = 1;
								}
								if (!axisY.isInverted) {
									stepY = -Convert.ToInt32(Math.Round(rawStep));
								}else{
									stepY = Convert.ToInt32(Math.Round(rawStep));
								}
							}else if (axisValue > axisThresholdToValue) {
								double rawStep = unit*sensitivityY*Math.Pow((axisValue-(axisThresholdToValue)),2);
								if (rawStep < 1) {
									rawStep = 1;
								}
								if (!axisY.isInverted) {
									stepY = Convert.ToInt32(Math.Round(rawStep));
								}else{
									stepY = -Convert.ToInt32(Math.Round(rawStep));
								}
							}
						}
						if (stepX!=0 || stepY !=0) {
							mouseInput.SimulateMouseMove(stepX, stepY);
						}
					} while (hasX | hasY);
				}
			} catch(Exception ex) {
				// Errors are logged and end this move pass. One example is a property whose value
				// is not an int, where the unboxing cast throws.
				UtilsUI.error_log(ex);
			}
		}



		/// <summary>
		/// Simulate the Joystick scroll wheel
		/// This function is perfromed on timer thread
		/// </summary>
		/// <param name="embJst">The Joystick</param>
		private static void scrollWheel(EmbJoystick_XInput embJst)
		{
			// A non-zero value set by a wheel item this tick is sent once and cleared, so one
			// request produces one wheel event.
			if (embJst.wheel_value != 0) {
				mouseInput.SimulateMouseWheel(embJst.wheel_value);
				embJst.wheel_value = 0;
			}
		}



		/// <summary>
		/// Converts a vibration mapping string into the force parameters sent to the joystick
		/// </summary>
		/// <param name="vib">Vib string</param>
		/// <returns>Duration and motor strengths joined by '_'</returns>
		private static string addForce_XInput(string vib)
		{
			// The text is split on '_', and pieces 1 to 3 index the tables; piece 0 is ignored.
			// For "Vib_2_4_9", durations[2] is 150, strengths[4] is 50 and strengths[9] is 100,
			// giving "150_50_100". Missing pieces, or indexes outside 0-10 for durations or 0-9
			// for strengths, throw, and readMapping logs the exception.
			string[] pieces = vib.Split('_');
			int[] strengths  ={10,20,30,40,50,60,70,80,90,100};
			int[] durations  ={50,100,150,250,500,900,2000,5000,10000,100000,1000000};
			return durations[Convert.ToInt32(pieces[1])]+"_"+strengths[Convert.ToInt32(pieces[2])]+"_"+strengths[Convert.ToInt32(pieces[3])];
		}

		/// <summary>
		/// Calculate the XY sensitivity
		/// </summary>
		public static void calcSensitivityXY()
		{
            // Mode 1 reads the Sensitivity 1 values and mode 2 the Sensitivity 2 values for X and Y.
            if (sensitivity2 == false){
                // Example: sensitivity1AxisXValue 35 gives sensitivityX 35 and keyStepX 3. A value
                // of 5 gives keyStepX 1 because of Math.Max.
                sensitivityX = sensitivity1AxisXValue;
                sensitivityY = sensitivity1AxisYValue;
                keyStepX = Math.Max(sensitivity1AxisXValue / 10, 1);
                keyStepY = Math.Max(sensitivity1AxisYValue / 10, 1);
            }else{
                sensitivityX = sensitivity2AxisXValue;
                sensitivityY = sensitivity2AxisYValue;
                keyStepX = Math.Max(sensitivity2AxisXValue / 10, 1);
                keyStepY = Math.Max(sensitivity2AxisYValue / 10, 1);
            }
		}





        /// <summary>
        /// Return true if all keys are released for sensitivity change
        /// </summary>
        public static bool checkIfAllReleased()
        {
			// Answers whether any mapping item is still held. With no mapping yet, or if the scan
			// throws, it reports everything as released.
			try {
				if (mapItems == null) {
					return true;		// No key pressed, current sensitivity will not be changed.
				}
				foreach (var item in mapItems) {
					if (item.Pressed == true) {
						return false;
					}
				}
				return true;
			} catch {
				return true;
			}
        }



		/// <summary>
		/// Prepares the help table from the mapping table when the help menu is selected.
		/// </summary>
		/// <param name="grid">
		/// Receives the mapping table parameter
		/// </param>
		public static void readMappingInSettings(DataGridView grid)
		{
			// Rebuilds only helpTable from the grid, using the same row classification as
			// readMapping. It does not touch mapItems, axis lists or joysticks, so it needs no
			// joystick array and makes no index check.
			try {
				// Prepare new help table
				helpTable = new HelpTable();

				for (int i=0; i < grid.Rows.Count; i++) {
					int jstIndex = getJstIndex(grid.Rows[i].Cells["Joystick"].Value.ToString());
					if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Button ")!=-1){
						addHelp(jstIndex, grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ",""), grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
					}else if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" D-pad ")!=-1 ||
					        grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Bumper ")!=-1 ||
					        grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" StickBtn ")!=-1
				        ){
						string controlStr=grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ","");
						addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
					}else if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Stick ")!=-1){
						string controlStr=grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ","");
						// Whole-axis and half-axis stick rows both go to addHelp with the control
						// name unchanged.
						if (controlStr.IndexOf("[") == -1) {
							addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
						}else{
							addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
						}
					}else if (grid.Rows[i].Cells["Joystick"].Value.ToString().IndexOf("Joystick"+Convert.ToString(jstIndex)+" Trigger ")!=-1){
						string controlStr=grid.Rows[i].Cells["Joystick"].Value.ToString().Replace("Joystick"+Convert.ToString(jstIndex)+" ","");
						addHelp(jstIndex, controlStr, grid.Rows[i].Cells["Keyboard_Mouse"].Value.ToString(), grid.Rows[i].Cells["Action"].Value.ToString());
					}
				}

			} catch(Exception ex) {
				// A failing row ends the rebuild, so the help holds entries only for the rows
				// before it.
				UtilsUI.error_log(ex);
			}
		}
	}
}
