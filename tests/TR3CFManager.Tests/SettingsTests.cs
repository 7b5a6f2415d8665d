/*
 * Tests that xmlTR3CFManager creates, saves, rereads and replaces its XML settings file. The
 * constructor and Dispose delete the file, so each test starts and ends without one. Every check
 * compares two objects through Dump, which flattens all section properties into text lines so that
 * whole settings compare as one string.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    // xmlTR3CFManager keeps TR3CFManager.xml beside TR3CFManager.exe and validates it against
    // xsd\TR3CFManager.xsd there; the build copies both assemblies and the schema into this test
    // output folder. The program builds those paths with '\', so the tests need MONO_IOMAP=all.
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// This is the path ReadXmlFile and SaveXmlFile use, so deleting or writing it here acts on
        /// the file the program reads.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(
            Path.GetDirectoryName(typeof(xmlTR3CFManager).Assembly.Location), "TR3CFManager.xml");

        public SettingsTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test, and
            // File.Delete does nothing when no file exists.
            File.Delete(SettingsFile);
        }

        public void Dispose()
        {
            File.Delete(SettingsFile);
        }

        [Fact]
        public void Read_WithNoFile_CreatesTheDefaultFileAndKeepsTheDefaults()
        {
            var settings = new xmlTR3CFManager();

            Assert.True(settings.ReadXmlFile());

            Assert.True(File.Exists(SettingsFile));
            // A freshly constructed object holds the defaults, so equal dumps show that creating
            // and reading the default file changed no value.
            Assert.Equal(Dump(new xmlTR3CFManager()), Dump(settings));
        }

        [Fact]
        public void ChangedValues_SurviveSaveAndAFreshRead()
        {
            var settings = new xmlTR3CFManager();
            Assert.True(settings.ReadXmlFile());

            // The changes cover ints, enums and a string containing '<', '&' and '>', which must
            // survive escaping in the written XML.
            settings.Application.CmdTimeout = 1234;
            settings.Application.BlockSize = TR3_BlockSize.byte8;
            settings.Application.ActiveLog = APL_ActiveLog.Enable;
            settings.Application.LogFolder = "/tmp/log <&>";
            settings.Application.OptionFlag.UIDOption = RFID_UIDOption.CurrentUID;
            settings.Application.OptionFlag.NBSlot = RFID_NBSlot.Slot16;

            // Each section is copied to a local, changed, and assigned back through the property.
            // Assigning it back makes the change reach settings even if the getter returns a copy.
            // Application.OptionFlag, by contrast, is changed in place.
            var rw = settings.RWInterface;
            rw.RWInterface = TR3_RWInterface.LAN;
            rw.SerialPort = 7;
            rw.SerialSpd = TR3_SerialSpd.Spd38400;
            rw.RWAutoSearch = TR3_RWAutoSearch.Disable;
            settings.RWInterface = rw;

            var mode = settings.RWActionMode;
            mode.ScanMode = TR3_ScanMode.RDLOOPMode;
            mode.SerialSpd = TR3_SerialSpd.Spd9600;
            mode.PolTime = 12;
            settings.RWActionMode = mode;

            var tag = settings.RFTagMode;
            tag.Protocol = RFID_Protocol.ISO15693_1_256;
            tag.Subcarrier = RFID_Subcarrier.Single;
            settings.RFTagMode = tag;

            var led = settings.CtrlLEDBuzzer;
            led.CtrlPort = TR3_CtrlPort.Port03;
            led.LEDMode = TR3_LEDMode.Always;
            led.BuzzerSound = TR3_BuzzerSound.Sound08;
            settings.CtrlLEDBuzzer = led;

            var repeat = settings.RepeatCmd;
            repeat.RepeatCmd = TR3_RepeatCmd.Inventory2ReadBytes;
            repeat.RepeatCount = 50;
            settings.RepeatCmd = repeat;

            var write = settings.WriteInputBinary;
            write.StartBlock = 3;
            write.Data = "01 02 0A";
            settings.WriteInputBinary = write;

            var eeprom = settings.EEPROMOneByte;
            eeprom.AddressNo = 0x46;
            eeprom.BitVal07 = TR3_BitVal.val1;
            settings.EEPROMOneByte = eeprom;

            var sound = settings.SoundLamp;
            sound.VoiceType = TR3_GateVoiceType.typeF;
            sound.SoundLampTime = 300;
            settings.SoundLamp = sound;

            var lamps = settings.BuzzerLampLEDReray;
            lamps.CarrierLED = TR3_OFFON.ON;
            settings.BuzzerLampLEDReray = lamps;

            // Rereading into a second object makes equal dumps show that every value passed
            // through the file rather than staying in memory.
            settings.SaveXmlFile();
            var reread = new xmlTR3CFManager();
            Assert.True(reread.ReadXmlFile());

            Assert.Equal(Dump(settings), Dump(reread));
        }

        [Fact]
        public void Read_OfAFileThatFailsTheSchema_ReplacesItWithTheDefault()
        {
            // The root element is settings, not configuration, so this file fails the schema
            // check.
            File.WriteAllText(SettingsFile,
                "<settings><ApplicationInfo><CmdTimeout>1234</CmdTimeout></ApplicationInfo></settings>");
            var settings = new xmlTR3CFManager();

            Assert.True(settings.ReadXmlFile());

            // The 1234 timeout is not kept: after the failed check every value equals the
            // defaults.
            Assert.Equal(Dump(new xmlTR3CFManager()), Dump(settings));
            var doc = new XmlDocument();
            doc.Load(SettingsFile);
            // The file on disk was rewritten with the default layout, which has the configuration
            // root and a CmdTimeout element.
            Assert.Equal("configuration", doc.DocumentElement.Name);
            Assert.NotNull(doc.SelectSingleNode("configuration/ApplicationInfo/CmdTimeout"));
        }

        // Every section's public fields as "Section.Field=value" lines, one level into nested
        // objects such as Application.OptionFlag. An empty string and null read the same, since an
        // unset string is written as an empty element.
        private static string Dump(xmlTR3CFManager settings)
        {
            var text = new StringBuilder();
            foreach (PropertyInfo section in typeof(xmlTR3CFManager).GetProperties())
            {
                // Starting at depth 1 lets one nested object be expanded. For example,
                // Application.OptionFlag is expanded, but any object inside it prints as a single
                // line.
                DumpFields(text, section.Name, section.GetValue(settings, null), 1);
            }
            return text.ToString();
        }

        private static void DumpFields(StringBuilder text, string prefix, object value, int depth)
        {
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object fieldValue = field.GetValue(value);
                string name = prefix + "." + field.Name;
                // The code recurses only into a non-null field that is not a string, primitive,
                // enum or array while depth remains. For example, Application (depth 1) leads to
                // OptionFlag (depth 0), whose fields print as
                // "Application.OptionFlag.UIDOption=CurrentUID".
                if (fieldValue != null && depth > 0 && !(fieldValue is string) && !field.FieldType.IsPrimitive
                    && !field.FieldType.IsEnum && !field.FieldType.IsArray)
                {
                    DumpFields(text, name, fieldValue, depth - 1);
                }
                else
                {
                    // Enums print by name, such as "RWInterface.SerialSpd=Spd38400", so a changed
                    // enum changes the dump text.
                    text.Append(name).Append('=').Append(fieldValue ?? "").Append('\n');
                }
            }
        }
    }
}
