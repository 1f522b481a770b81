/*
 * xUnit tests that pin down the program's rules: how key names become scan codes or virtual keys,
 * when held keys repeat, how mapping rows and vibration codes are parsed, how pointer steps are
 * computed, and how configurations, radio volume and channels behave. Most tests run inside
 * App.Run and reach the form's private members by name through App.Get, App.Set and App.Call.
 * App.ClearEvents and App.Events record the key and mouse output. Dialogs records message box
 * texts and supplies their answers. Shared static state such as keyboardInput.extEnter is restored
 * in finally blocks so that later tests see the default.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VelsaLin.Tests
{
    /// <summary>
    /// The rules, branches and error paths the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// decodeKey fills the item passed by ref rather than returning one, so each call starts
        /// from a new mappingItem.
        /// </summary>
        private static mappingItem Decoded(string key)
        {
            mappingItem item = new mappingItem();
            keyboardInput.decodeKey(key, ref item);
            return item;
        }

        /// <summary>
        /// A letter key decodes to a scan code with no extended flag. Right control and the arrow
        /// keys set the extended flag, while both shift keys do not. BrowserBack and VolumeUp
        /// decode to virtual keys instead, one without repeat and one with it.
        /// </summary>
        [Fact]
        public void DecodeKeyChoosesScanCodesExtendedFlagsAndVirtualKeys()
        {
            mappingItem a = Decoded("A");
            Assert.Equal(new object[] { mappingItem.CodeTypes.Scan, 0x1E, false }, new object[] { a.CodeType, a.Target, a.ExtKey });
            Assert.Equal(new object[] { 0x36, false }, new object[] { Decoded("ShiftKey Right").Target, Decoded("ShiftKey Right").ExtKey });
            Assert.Equal(new object[] { 0x2A, false }, new object[] { Decoded("ShiftKey Left").Target, Decoded("ShiftKey Left").ExtKey });
            Assert.Equal(new object[] { 0x1D, true }, new object[] { Decoded("ControlKey Right").Target, Decoded("ControlKey Right").ExtKey });
            Assert.Equal(new object[] { 0x4B, true }, new object[] { Decoded("Left").Target, Decoded("Left").ExtKey });
            mappingItem back = Decoded("BrowserBack");
            Assert.Equal(new object[] { mappingItem.CodeTypes.Vk_NoRepeat, (int)Keys.BrowserBack, true }, new object[] { back.CodeType, back.Target, back.ExtKey });
            Assert.Equal(mappingItem.CodeTypes.Vk_Repeat, Decoded("VolumeUp").CodeType);
            Assert.False(Decoded("Return").ExtKey);
            // extEnter is static, so it is only set around this assertion and reset in finally;
            // otherwise a failure would leave Return extended for every later test.
            keyboardInput.extEnter = true;
            try
            {
                Assert.Equal(new object[] { 0x1C, true }, new object[] { Decoded("Return").Target, Decoded("Return").ExtKey });
            }
            finally
            {
                keyboardInput.extEnter = false;
            }
            // A name that matches no key throws ArgumentException instead of returning an empty
            // item.
            Assert.Throws<ArgumentException>(() => Decoded("NoSuchKey"));
        }

        /// <summary>
        /// A key up first clears any state left on A by other tests, and ClearEvents empties the
        /// log so that only this sequence is compared.
        /// </summary>
        [Fact]
        public void HeldKeysRepeatOnlyAfterTheDelayAndNotWhileAnotherKeyIsDown()
        {
            mappingItem a = Decoded("A");
            mappingItem b = Decoded("B");
            mappingItem browserBack = Decoded("BrowserBack");
            keyboardInput.SendKeyUp(a);
            App.ClearEvents();

            // Only the first of two quick presses of A is sent. After a 650 ms sleep the next
            // press is sent, and so is the one straight after it, giving three A downs in all.
            keyboardInput.SendKeyDown(a);
            keyboardInput.SendKeyDown(a);
            Thread.Sleep(650);
            keyboardInput.SendKeyDown(a);
            keyboardInput.SendKeyDown(a);
            // Marks A as held, so that B's presses happen while A is still down. B's second press
            // does not repeat, and the later press of A sends nothing because B is now the latest
            // key.
            a.Pressed = true;
            keyboardInput.SendKeyDown(b);
            keyboardInput.SendKeyDown(b);
            keyboardInput.SendKeyDown(a);
            keyboardInput.SendKeyUp(a);
            // BrowserBack is Vk_NoRepeat, so the press after another 650 ms adds no event; its one
            // logged event is vk=0xa6 with the extended flag.
            keyboardInput.SendKeyDown(browserBack);
            Thread.Sleep(650);
            keyboardInput.SendKeyDown(browserBack);

            Assert.Equal(new[] { "key down scan=0x1e", "key down scan=0x1e", "key down scan=0x1e", "key down scan=0x30",
                "key up scan=0x1e", "key down vk=0xa6 ext" }, App.Events());
            Assert.True(a.Repeat);
        }

        /// <summary>
        /// The index is the number right after "Joystick" and before the first space. A name with
        /// no number, no space or another prefix gives -1, and a non-numeric index throws
        /// FormatException.
        /// </summary>
        [Fact]
        public void JoystickIndexIsReadFromTheControlName()
        {
            Assert.Equal(1, App.Call(typeof(Simulator), "getJstIndex", "Joystick1 Button A"));
            Assert.Equal(-1, App.Call(typeof(Simulator), "getJstIndex", "Joystick Button A"));
            Assert.Equal(-1, App.Call(typeof(Simulator), "getJstIndex", "Joystick1"));
            Assert.Equal(-1, App.Call(typeof(Simulator), "getJstIndex", "Keyboard A"));
            Assert.Throws<FormatException>(() => App.Call(typeof(Simulator), "getJstIndex", "JoystickX Button A"));
        }

        [Fact]
        public void ReadMappingParsesEveryRowKind()
        {
            // Each grid row holds a destination, a joystick source and an action. readMapping
            // turns the rows into mapItems, which keep the grid's row order, so index i is row i.
            App.Run(form =>
            {
                DataGridView grid = App.Get<DataGridView>(form, "dataGridView1");
                EmbJoystick_XInput[] jst = App.Get<EmbJoystick_XInput[]>(form, "jst_XInput");
                grid.Rows.Add("Keyboard A", "Joystick0 Button A", "");
                grid.Rows.Add("Mouse Left", "Joystick0 D-pad Up", "");
                // An axis-to-pointer row makes no checked item; it adds an inverted AxisInfo for
                // StickLeftX to the first joystick's X list, so slot 2 is not compared.
                grid.Rows.Add("Mouse Axis X Inverted", "Joystick0 Stick Left X", "");
                // The spaces in the source name are removed, and the "[-]" suffix becomes the
                // Minus direction of an AxisToButton item.
                grid.Rows.Add("Mouse Wheel Up", "Joystick0 Stick Right Y [-]", "");
                grid.Rows.Add("Sensitivity 1/2", "Joystick0 Trigger Left", "");
                grid.Rows.Add("Radio Next", "Joystick0 Bumper Right", "");
                // A vibration row stores the code already converted to its duration and strengths,
                // the same text addForce_XInput returns for this code.
                grid.Rows.Add("Vib_2_0_9", "Joystick0 StickBtn Left", "");
                Simulator.readMapping(grid, jst);

                mappingItem[] items = App.Get<mappingItem[]>(typeof(Simulator), "mapItems");
                Func<int, object[]> row = i => new object[] { items[i].SrcType, items[i].Source, items[i].DestType, items[i].Target };
                Assert.Equal(new object[] { mappingItem.Types.Button, "A", mappingItem.Types.Keyboard, 0x1E }, row(0));
                Assert.Equal(new object[] { mappingItem.Types.Button, "D-pad Up", mappingItem.Types.MouseButton, MouseButtons.Left }, row(1));
                Assert.Equal("StickLeftX", jst[0].AxisInfoList_X.Single().property.Name);
                Assert.True(jst[0].AxisInfoList_X.Single().isInverted);
                Assert.Equal(new object[] { mappingItem.Types.AxisToButton, "StickRightY", mappingItem.Types.MouseWheelUp, null }, row(3));
                Assert.Equal(mappingItem.Directions.Minus, items[3].Direction);
                Assert.Equal(new object[] { mappingItem.Types.TriggerToButton, "TriggerLeft", mappingItem.Types.Mouse2, null }, row(4));
                Assert.Equal(new object[] { mappingItem.Types.Button, "Bumper Right", mappingItem.Types.Radio, "Next" }, row(5));
                Assert.Equal(new object[] { mappingItem.Types.Button, "StickBtn Left", mappingItem.Types.Vibration, "150_10_100" }, row(6));

                // This row names joystick index 1, which the jst array used here lacks, so
                // readMapping shows one warning and does not fail.
                grid.Rows.Add("Keyboard B", "Joystick1 Button B", "");
                using (Dialogs dialogs = new Dialogs())
                {
                    Simulator.readMapping(grid, jst);
                    Assert.Equal(new[] { "This configuration file was made for other devices!" }, dialogs.Texts);
                }
            });
        }

        [Fact]
        public void PointerStepsAreQuadraticOutsideTheDeadzoneWithAFloorOfOne()
        {
            App.Run(form =>
            {
                // The axes are added by hand here rather than through readMapping. X is plain and
                // Y is inverted, which is why the later X and Y steps have opposite signs.
                EmbJoystick_XInput jst = App.Get<EmbJoystick_XInput[]>(form, "jst_XInput")[0];
                jst.AxisInfoList_X.Add(new AxisInfo { property = typeof(EmbJoystick_XInput).GetProperty("StickLeftX") });
                jst.AxisInfoList_Y.Add(new AxisInfo { property = typeof(EmbJoystick_XInput).GetProperty("StickLeftY"), isInverted = true });
                // Each step pumps the form for 50 before one moveMouse call, so every controller
                // state set below is followed by exactly one move.
                Action move = () =>
                {
                    App.Pump(50);
                    Simulator.moveMouse(jst);
                };

                App.ClearEvents();
                move();
                App.Controllers("0 0 0 7233 0 0 0");
                move();
                App.Controllers("0 0 0 -32768 32767 0 0");
                move();
                // Deadzone 25000..40000, sensitivity 15: at rest nothing; 1 past the bound gives the
                // floor of 1; 25000 below it gives 1e-9 * 15 * 25000^2 = 9.4, and the inverted Y
                // axis goes the other way.
                Assert.Equal(new[] { "mouse move dx=1 dy=0", "mouse move dx=-9 dy=9" }, App.Events());
            });
        }

        /// <summary>
        /// The three numbers index three tables: 2 picks duration 150 and 10 picks 1000000, 0 picks
        /// strength 10 and 9 picks 100. Index 11 is past the end, and a code with only two numbers
        /// also throws IndexOutOfRangeException.
        /// </summary>
        [Fact]
        public void VibrationCodesIndexTheDurationAndStrengthTables()
        {
            Assert.Equal("150_10_100", App.Call(typeof(Simulator), "addForce_XInput", "Vib_2_0_9"));
            Assert.Equal("1000000_100_10", App.Call(typeof(Simulator), "addForce_XInput", "Vib_10_9_0"));
            Assert.Throws<IndexOutOfRangeException>(() => App.Call(typeof(Simulator), "addForce_XInput", "Vib_11_0_0"));
            Assert.Throws<IndexOutOfRangeException>(() => App.Call(typeof(Simulator), "addForce_XInput", "Vib_2_0"));
        }

        [Fact]
        public void LoadXmlCachesAndToleratesMissingPartsButNotBadNumbers()
        {
            App.Run(form =>
            {
                DataGridView grid = App.Get<DataGridView>(form, "dataGridView1");
                // The configuration is saved first, and its text is kept so that broken variants
                // of it can be written below.
                string path = App.Data + "Config/game.xml";
                grid.Rows.Add("Keyboard A", "Joystick0 Button A", "Jump");
                App.Call(form, "saveAsXml", path);
                string xml = File.ReadAllText(path);
                grid.Rows.Clear();

                // The second load returns true even though the file has been deleted, so the
                // content comes from the earlier load and not from disk.
                Assert.True((bool)App.Call(form, "loadXml", path));
                File.Delete(path);
                Assert.True((bool)App.Call(form, "loadXml", path));
                Assert.Equal(2, grid.Rows.Count);

                grid.Rows.Clear();
                // With the ExtEnter and Action elements removed, the load still succeeds. extEnter
                // keeps the value it already had rather than being reset, and the Action cell is
                // left null.
                File.WriteAllText(App.Data + "Config/bare.xml", xml.Replace("<ExtEnter>0</ExtEnter>", "").Replace("<Action>Jump</Action>", ""));
                keyboardInput.extEnter = true;
                try
                {
                    Assert.True((bool)App.Call(form, "loadXml", App.Data + "Config/bare.xml"));
                    Assert.True(keyboardInput.extEnter);
                }
                finally
                {
                    keyboardInput.extEnter = false;
                }
                Assert.Null(grid.Rows[0].Cells["Action"].Value);

                // A NumOfDevices value that is not a number makes loadXml return false after
                // exactly one message.
                File.WriteAllText(App.Data + "Config/bad.xml", xml.Replace("<NumOfDevices>1</NumOfDevices>", "<NumOfDevices>one</NumOfDevices>"));
                using (Dialogs dialogs = new Dialogs())
                {
                    Assert.False((bool)App.Call(form, "loadXml", App.Data + "Config/bad.xml"));
                    Assert.Single(dialogs.Texts);
                }
            });
        }

        [Fact]
        public void UnsavedChangesAreAskedAboutOnlyWhenThereAreAny()
        {
            App.Run(form =>
            {
                // Every question is answered Cancel until Answer changes. With nothing unsaved,
                // saveOnExit returns false without asking.
                using (Dialogs dialogs = new Dialogs(DialogResult.Cancel))
                {
                    Assert.False((bool)App.Call(form, "saveOnExit"));
                    App.Set(form, "notSaved", true);
                    // With unsaved changes, Cancel makes saveOnExit return true, while No returns
                    // false. The question is asked once for each, so two texts are recorded.
                    Assert.True((bool)App.Call(form, "saveOnExit"));
                    dialogs.Answer = DialogResult.No;
                    Assert.False((bool)App.Call(form, "saveOnExit"));
                    Assert.Equal(new[] { "Save changes to the current configuration?", "Save changes to the current configuration?" }, dialogs.Texts);
                }
            });
        }

        [Fact]
        public void XmlManagerReadsBackWhatItWrites()
        {
            string path = Path.GetTempFileName();
            XMLmanager writer = new XMLmanager();
            writer.StartFileDoc(path, "comment", "Root");
            // Quotes and the characters <, & must come back unchanged after writing and reading.
            // Inner is nested in Outer, and GetElementsByName returns both Name elements in
            // document order, while GetElementByName returns the first.
            writer.WriteStartElement("", "Outer", "");
            writer.WriteElement("Name", "a < b & \"c\"");
            writer.WriteStartElement("", "Inner", "");
            writer.WriteElement("Name", "second");
            writer.EndFileDoc();

            string xml = File.ReadAllText(path);
            File.Delete(path);
            Assert.Equal("a < b & \"c\"", XMLmanager.GetElementByName(xml, "Name"));
            Assert.Equal(new[] { "a < b & \"c\"", "second" }, XMLmanager.GetElementsByName(xml, "Name").Cast<System.Xml.XmlNode>().Select(n => n.InnerText));
            // A name with no element gives an empty string, not null.
            Assert.Equal("", XMLmanager.GetElementByName(xml, "Missing"));
        }

        [Fact]
        public void NamesAreCleanedDevicesComparedAndConfigurationsNumbered()
        {
            // ':', '"' and '/' each become '_'. Inner spaces are kept, and the spaces at both ends
            // are dropped.
            Assert.Equal("Pad_ _A_B_", UtilsUI.fixFileName(" Pad: \"A/B\" "));
            Assert.Equal("ab", UtilsUI.CleanInvalidXmlChars("a\u0001b"));
            // An empty saved device name matches any device; otherwise the names must be equal.
            Assert.True(UtilsUI.compareDevices("", "Other Pad"));
            Assert.True(UtilsUI.compareDevices("XInput Gamepad", "XInput Gamepad"));
            Assert.False(UtilsUI.compareDevices("XInput Gamepad", "Other Pad"));

            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "app.xml", "app_2.xml", "app_3.xml", "lone.xml" })
                File.WriteAllText(Path.Combine(dir, name), "");
            int index = 0;
            // From app.xml the next existing numbered sibling is app_2.xml, and index becomes 2.
            // From app_3.xml it wraps back to the unnumbered app.xml, and index becomes 1. A file
            // with no numbered siblings returns itself.
            Assert.Equal(Path.Combine(dir, "app_2.xml"), UtilsUI.getNextConfigFilePath(Path.Combine(dir, "app.xml"), ref index));
            Assert.Equal(2, index);
            Assert.Equal(Path.Combine(dir, "app.xml"), UtilsUI.getNextConfigFilePath(Path.Combine(dir, "app_3.xml"), ref index));
            Assert.Equal(1, index);
            Assert.Equal(Path.Combine(dir, "lone.xml"), UtilsUI.getNextConfigFilePath(Path.Combine(dir, "lone.xml"), ref index));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void VolumeStepsStopAtBothEnds()
        {
            App.Run(form =>
            {
                // A channel is selected first, since volume is only stepped with one chosen.
                App.Get<ToolStripComboBox>(form, "radioChannels_ComboBox").SelectedIndex = 1;
                // Three steps up and then six down record the volume after each call. It moves by
                // 20 down to 60, then by 15, and stays at 100 and 15 at the ends. The matching
                // menu item is checked, and the others are cleared.
                int[] seen = Enumerable.Range(0, 3).Select(i => { App.Call(form, "volumeUpDown", "up"); return App.Get<int>(form, "radioVolume"); })
                    .Concat(Enumerable.Range(0, 6).Select(i => { App.Call(form, "volumeUpDown", "down"); return App.Get<int>(form, "radioVolume"); })).ToArray();
                Assert.Equal(new[] { 80, 100, 100, 80, 60, 45, 30, 15, 15 }, seen);
                Assert.True(App.Get<ToolStripMenuItem>(form, "vol15_toolStripMenuItem").Checked);
                Assert.False(App.Get<ToolStripMenuItem>(form, "vol30_toolStripMenuItem").Checked);
            });
        }

        [Fact]
        public void WithoutAChannelOnlyPlayNextAndPreviousPickOne()
        {
            App.Run(form =>
            {
                ToolStripComboBox channels = App.Get<ToolStripComboBox>(form, "radioChannels_ComboBox");
                // With index 0 selected, Stop and Volume Up leave the selection unchanged.
                // Previous moves to index 2, and Play from index 0 moves to index 1.
                form.controlRadioFromJoystick("Stop");
                form.controlRadioFromJoystick("Volume Up");
                Assert.Equal(0, channels.SelectedIndex);
                form.controlRadioFromJoystick("Previous");
                Assert.Equal(2, channels.SelectedIndex);
                channels.SelectedIndex = 0;
                form.controlRadioFromJoystick("Play");
                Assert.Equal(1, channels.SelectedIndex);
            });
        }

        [Fact]
        public void ChannelEditorRefusesBadTitlesBadUrlsAndDuplicates()
        {
            App.Run(form =>
            {
                // The editor is made with -1 and disposed by hand at the end, as nothing else owns
                // it.
                RadioSettings editor = new RadioSettings(-1);
                RichTextBox title = App.Get<RichTextBox>(editor, "title_richTextBox");
                RichTextBox url = App.Get<RichTextBox>(editor, "url_richTextBox");
                using (Dialogs dialogs = new Dialogs())
                {
                    // checkNames returns 3 for a rejected title or URL, 1 for a title already in
                    // use, 2 for a URL already in use and 0 when the channel can be added. Each
                    // refusal shows one message, in the order listed below.
                    Func<string, string, object> check = (t, u) =>
                    {
                        title.Text = t;
                        url.Text = u;
                        return App.Call(editor, "checkNames");
                    };
                    Assert.Equal(3, check("a", "http://radio.example/new"));
                    Assert.Equal(3, check("New", "not a url"));
                    Assert.Equal(1, check("example radio two", "http://radio.example/new"));
                    Assert.Equal(2, check("New", "http://radio.example/one"));
                    Assert.Equal(0, check("New", "http://radio.example/new"));
                    Assert.Equal(new[] { "Incorrect Title", "Incorrect URL", "Channel with the same Title already exists!", "Channel with the same URL already exists!" }, dialogs.Texts);
                }
                editor.Dispose();
            });
        }
    }
}
