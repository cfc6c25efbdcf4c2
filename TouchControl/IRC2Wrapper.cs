using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace TouchControl
{
    public class IRC2Wrapper : System.Web.HttpApplication
    {
        /// <summary>
        /// IRC2 API type
        /// </summary>
        static Type irc2AppType=null;

        /// <summary>
        /// COM object reference
        /// </summary>
        static object irc2App=null; 

        /// <summary>
        /// IRC2 API program ID
        /// </summary>
        static string IRC2PROGID = "IRCommand2.App";

        /// <summary>
        /// Test for the presence of the IRC2 API
        /// </summary>
        /// <returns>Whether the API exists</returns>
        public static bool Irc2Exists()
        {
            // Mono has no COM: there GetTypeFromProgID throws NotImplementedException.
            try { return Type.GetTypeFromProgID(IRC2PROGID) != null; } catch (NotImplementedException) { return false; }
        }

        /// <summary>
        /// Get the IRC database configuration from IRC2
        /// </summary>
        /// <returns>The IRC device configuration</returns>
        public static IRCConfig GetConfig()
        {
            IRCConfig config = new IRCConfig();

            try
            {
                if (!Irc2Exists() || (irc2AppType = Type.GetTypeFromProgID(IRC2PROGID)) == null)
                {
                    // Null, rather than an empty config, means the automation interface is not
                    // registered; callers must tell these apart.
                    return null;
                }
                // Stored in a static field so the later ClickButton and GetButton calls reuse this
                // instance; each call to GetConfig replaces it.
                irc2App = Activator.CreateInstance(irc2AppType); // Create the IRC2 API instance


                // Test the number of devices in the database
                config.DeviceCount = (short)getProperty(irc2App, "DeviceCount", null);

                // Get the collection of devices
                object Devices = getProperty(irc2App, "Devices", null); 
 
                // COM collection indices here start at 1, so the loop runs from 1 through
                // DeviceCount inclusive. A count of zero yields an empty Devices list.
                for (int deviceIndex = 1; deviceIndex <= config.DeviceCount; deviceIndex++)
                {
                    // Get the attributes of the device
                    object[] parms = { deviceIndex };
                    object device = getProperty(Devices, "Item", parms);
                    IRCDevice ircDevice = new IRCDevice();
                    // Single quotes are stripped from every name, so a name like "Mom's TV" is
                    // stored as "Moms TV" and will not match the COM-side name exactly. A null
                    // name throws here.
                    ircDevice.Name = ((string)getProperty(device, "Name", null)).Replace("'", "");
                    // ButtonCount keeps the raw COM count, so after flattening groups,
                    // Buttons.Count can differ from it.
                    ircDevice.ButtonCount = (short)getProperty(device, "ButtonCount", null);

                    // Get the collection of buttons
                    object Buttons = getProperty(device, "Buttons", null);

                    // Test the number of buttons in the device
                    for (int buttonIndex = 1; buttonIndex <= ircDevice.ButtonCount; buttonIndex++)
                    {
                        // Get the attributes of the button
                        object[] itemArgs = new object[] { buttonIndex };
                        object button = getProperty(Buttons, "Item", itemArgs);
                        // A Type above zero marks a group button; its members are flattened into
                        // the device's button list instead of the group itself being added. A Type
                        // of zero or below is a plain button.
                        if ((short)getProperty(button, "Type", null) > 0)
                        {
                            ArrayList arrayList = getButtons(button);
                            ircDevice.Buttons.AddRange(arrayList);
                        }
                        else
                        {
                            IRCButton ircButton = new IRCButton();
                            ircButton.Name = ((string)getProperty(button, "Name", null)).Replace("'", "");
                            ircButton.ShortName = ((string)getProperty(button, "ShortName", null)).Replace("'", "");
                            ircButton.PathName = ((string)getProperty(button, "PathName", null)).Replace("'", "");
                            ircDevice.Buttons.Add(ircButton);
                        }
                    }
  
                    // Devices are added after all their buttons, so a failure partway through a
                    // device propagates and no partial config is returned.
                    config.Devices.Add(ircDevice);
                }

            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }

            return config;
        }

        /// <summary>
        /// Pulses an IR button
        /// </summary>
        /// <param name="deviceName">Name of the device</param>
        /// <param name="buttonPath">Path name of the button</param>
        /// <returns>Whether the button was pulsed</returns>
        public static bool ClickButton(string deviceName, string buttonPath)
        {
            object[] parms = {deviceName, buttonPath};
            // Depends on GetConfig having run first: irc2AppType and irc2App are only assigned
            // there, so calling this before GetConfig throws a NullReferenceException. Every
            // request shares the same static instance.
            return (bool)irc2AppType.InvokeMember("ClickButton", BindingFlags.InvokeMethod, null, irc2App, parms);
        }

        public static IRCButton GetButton(string deviceName, string buttonPath)
        {
            object[] parms = { deviceName, buttonPath };
            // The COM call returns a COM button object, whose attributes are copied into an
            // IRCButton model the same way GetConfig does.
            object button = irc2AppType.InvokeMember("FindButton", BindingFlags.InvokeMethod, null, irc2App, parms);
            if (button == null)
            {
                return null;
            }
            IRCButton ircButton = new IRCButton();
            ircButton.Name = ((string)getProperty(button, "Name", null)).Replace("'", "");
            ircButton.ShortName = ((string)getProperty(button, "ShortName", null)).Replace("'", "");
            ircButton.PathName = ((string)getProperty(button, "PathName", null)).Replace("'", "");
            return ircButton;
        }

        /// <summary>
        /// Get a class attribute value
        /// </summary>
        /// <param name="obj">The object/class instance</param>
        /// <param name="prop">The class attribute</param>
        /// <param name="args">The class attributes arguments</param>
        /// <returns>The class attribute value</returns>
        private static object getProperty(object obj, string prop, object[] args)
        {
            // The same Type irc2AppType is used to read properties of the app, device, button and
            // collection objects alike; this works because InvokeMember on a COM type dispatches
            // by name on whatever object is passed, so irc2AppType must be set first (GetConfig
            // does this).
            return irc2AppType.InvokeMember(prop, BindingFlags.GetProperty, null, obj, args);

        }

        /// <summary>
        /// Get a button collection of buttons
        /// </summary>
        /// <param name="obj">The group button</param>
        /// <returns>The buttons contained in the group</returns>
        private static ArrayList getButtons(object obj)
        {
            ArrayList list = new ArrayList();

            // Same 1-based indexing as devices; a group with GrpCount of zero contributes nothing.
            int iGrpCount = (short)getProperty(obj, "GrpCount", null);
            object GrpButtons = getProperty(obj, "GrpButtons", null);
            for (int i = 1; i <= iGrpCount; i++)
            {
                object[] args = new object[] { i };
                object button = getProperty(GrpButtons, "Item", args);

                // Group buttons can contain further groups, so recursion flattens any depth; the
                // order of buttons in each group is kept, depth first.
                if ((short)getProperty(button, "Type", null) > 0)
                {
                    ArrayList subList = getButtons(button);
                    list.AddRange(subList);
                }
                else
                {
                    IRCButton ircButton = new IRCButton();
                    ircButton.Name = ((string)getProperty(button, "Name", null)).Replace("'", "");
                    ircButton.ShortName = ((string)getProperty(button, "ShortName", null)).Replace("'", "");
                    ircButton.PathName = ((string)getProperty(button, "PathName", null)).Replace("'", "");
                    list.Add(ircButton);
                }
            }
            return list;
        }

        /// <summary>
        /// Models the IRC configuration
        /// </summary>
        public class IRCConfig
        {
            /// <summary>
            /// Count of the devices contained in the configuration
            /// </summary>
            int deviceCount;
            public int DeviceCount
            {
                get { return deviceCount; }
                set { deviceCount = value; }
            }

            /// <summary>
            /// Collection of devices contained in the configuration
            /// </summary>
            ArrayList devices;

            public ArrayList Devices
            {
                get { return devices; }
                set { devices = value; }
            }

            public IRCConfig()
            {
                devices = new ArrayList();
            }
        }


        /// <summary>
        /// Model for an IRC device
        /// </summary>
        public class IRCDevice
        {
            /// <summary>
            /// Name of the device
            /// </summary>
            string name;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// Count of the buttons contained in the device
            /// </summary>
            int buttonCount;
            public int ButtonCount
            {
                get { return buttonCount; }
                set { buttonCount = value; }
            }

            /// <summary>
            /// Collection of buttons contained in the device
            /// </summary>
            ArrayList buttons;
            public ArrayList Buttons
            {
                get { return buttons; }
                set { buttons = value; }
            }

            bool hidden;

            public bool Hidden
            {
                get { return hidden; }
                set { hidden = value; }
            }


            public IRCDevice()
            {
                buttons = new ArrayList();
            }
        }


        /// <summary>
        /// Model for a button
        /// </summary>
        public class IRCButton
        {
            /// <summary>
            /// Name of the button
            /// </summary>
            string name;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// Short name of the button (abbreviated)
            /// </summary>
            string shortName;
            public string ShortName
            {
                get { return shortName; }
                set { shortName = value; }
            }

            /// <summary>
            /// Path name of the button 
            /// </summary>
            string pathName;
            public string PathName
            {
                get { return pathName; }
                set { pathName = value; }
            }

            int type;
            public int Type
            {
                get { return type; }
                set { type = value; }
            }
        }
    }
}
