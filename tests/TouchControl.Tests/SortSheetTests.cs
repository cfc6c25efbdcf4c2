using System.Collections;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// The sort sheets of touchcontrolresources through the XmlParser methods whose lists the
    /// program shows, on a small hand-made configuration. Indexes are chosen so that a sort by
    /// document order, by name or by index as text each gives another order.
    /// </summary>
    public class SortSheetTests
    {
        private static string Button(string name, int index)
        {
            return "<button name=\"" + name + "\" type=\"label\" top=\"0\" left=\"0\" textPosition=\"on\" textSize=\"medium\" textColor=\"White\" width=\"40\" height=\"40\" delay=\"\" buttonPack=\"\" buttonFile=\"\" linkActivity=\"\" index=\"" + index + "\"><code>" + name + "</code></button>";
        }

        private static XmlParser Parser()
        {
            XmlParser p = (XmlParser)FormatterServices.GetUninitializedObject(typeof(XmlParser));
            p.touchMasterXML = new XmlDocument();
            p.touchMasterXML.LoadXml("<touchControl platform=\"win\">"
                + "<locations><location name=\"Zeta\" index=\"0\"/><location name=\"Alpha\" index=\"10\"/><location name=\"Mid\" index=\"2\"/></locations>"
                + "<activities/><devices/><ipservers>"
                + "<server type=\"trans\" name=\"Box\" ip=\"127.0.0.1\" port=\"21000\" port3g=\"\"/>"
                + "<server type=\"gc\" name=\"Hall\" ip=\"127.0.0.1\" port=\"4998\" port3g=\"\" protocol=\"UDP\"/>"
                + "<server type=\"gc\" name=\"Attic\" ip=\"127.0.0.1\" port=\"4999\" port3g=\"\"><bypass enabled=\"true\"/><heartbeat enabled=\"true\"/></server>"
                + "</ipservers></touchControl>");
            p.touchXML = new XmlDocument();
            p.touchXML.LoadXml("<touchControl platform=\"win\"><activities>"
                + "<activity name=\"Watch TV\" location=\"Zeta\" active=\"yes\" index=\"2\">"
                + "<device name=\"TV\"><buttons>" + Button("Power", 10) + Button("Guide", 0) + "</buttons></device>"
                + "<device name=\"Amp\"><buttons>" + Button("Vol", 2) + "</buttons></device></activity>"
                + "<activity name=\"Music\" location=\"Zeta\" active=\"yes\" index=\"10\"><device name=\"TV\"><buttons>" + Button("Play", 1) + "</buttons></device></activity>"
                + "<activity name=\"Games\" location=\"Alpha\" active=\"yes\" index=\"0\"/>"
                + "<activity name=\"Arcade\" location=\"Zeta\" active=\"yes\" index=\"5\"/>"
                + "</activities></touchControl>");
            return p;
        }

        private static string Join(ArrayList list)
        {
            return string.Join("|", list.Cast<object>());
        }

        /// <summary>Location combo boxes (by name) and the arrange dialog / web remote (by the user's index).</summary>
        [Theory]
        [InlineData(true, "Alpha|Mid|Zeta")]
        [InlineData(false, "Zeta|Mid|Alpha")]
        public void LocationsComeOutByNameOrByIndex(bool byName, string expected)
        {
            Assert.Equal(expected, Join(Parser().XmlGetLocations(byName)));
        }

        /// <summary>Activity combo (by name) and the arrange dialog / web remote (by index).</summary>
        [Theory]
        [InlineData(false, "Arcade|Music|Watch TV")]
        [InlineData(true, "Watch TV|Arcade|Music")]
        public void ActivitiesOfALocationComeOutByNameOrByIndex(bool useIndex, string expected)
        {
            Assert.Equal(expected, Join(Parser().XmlGetActivitiesForLocation("Zeta", useIndex)));
        }

        /// <summary>PC remote combo (by activity name) and export / template lists (by location, then name).</summary>
        [Theory]
        [InlineData(false, "Zeta - Arcade|Alpha - Games|Zeta - Music|Zeta - Watch TV")]
        [InlineData(true, "Alpha - Games|Zeta - Arcade|Zeta - Music|Zeta - Watch TV")]
        public void AllActivitiesComeOutByNameOrByLocation(bool byLocation, string expected)
        {
            Assert.Equal(expected, Join(Parser().XmlGetAllSortedActivitiesAndLocations(byLocation, byLocation)));
        }

        /// <summary>A layout loads only its activity's buttons, each with its device, front-most (index 0) first.</summary>
        [Fact]
        public void ActivityButtonsComeWithTheirDeviceInIndexOrder()
        {
            ArrayList rows = Parser().XmlLoadActivityButtons("Zeta", "Watch TV");
            Assert.Equal(new[] { "Guide TV", "Vol Amp", "Power TV" }, rows.Cast<string[]>().Select(r => r[0] + " " + r[13]).ToArray());
        }

        /// <summary>The Interface Manager list: by type, then name, with the bypass and heartbeat children.</summary>
        [Fact]
        public void IPServersComeOutByTypeThenNameWholly()
        {
            ArrayList rows = Parser().XmlGetIPServersAndDevices();
            Assert.Equal(new[] { "gc Attic true true", "gc Hall false false", "trans Box false false" }, rows.Cast<string[]>().Select(r => r[0] + " " + r[1] + " " + r[8] + " " + r[10]).ToArray());
        }
    }
}
