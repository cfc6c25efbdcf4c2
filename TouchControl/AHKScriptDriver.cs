/*
 * Builds one AutoHotkey script from the script entries that XmlParser returns, writes it to
 * TouchControlCompiledAHKScripts.ahk in the working directory and starts AutoHotKey.exe hidden to
 * run it. Each entry becomes a function holding its body plus a ::hotstring:: that calls that
 * function. The file holds the header directives, then every hotstring, then a return, then the
 * functions and a final exit function. If the parser returns no entries, no file is written and no
 * process is started.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.CSharp;

namespace TouchControl
{
    class AHKScriptDriver
    {
        public void CompileScripts()
        {
            XmlParser xmlParser = XmlParser.instance;
            StringBuilder compiledScripts = new StringBuilder(
                "Critical" + "\r\n" +
                "Process, Priority, , High" + "\r\n" +
                "#Persistent" + "\r\n" +
                "#SingleInstance force" + "\r\n"
                );
            StringBuilder scriptMethods = new StringBuilder();
            StringBuilder launcherMethods = new StringBuilder();
            // The foreach casts each element to string, so a non-string element throws
            // InvalidCastException.
            ArrayList scripts = xmlParser.XmlGetAHKScripts();
            if (scripts.Count > 0)
            {
                foreach (string s in scripts)
                {
                    // Each entry must hold profile, name and body in that order; with fewer than
                    // two separators the indexing below throws IndexOutOfRangeException, and any
                    // text after a third separator is dropped.
                    string[] contents = s.Split(new string[] { "[touchcontrolscriptsep]" }, StringSplitOptions.None);
                    String profile = contents[0];
                    String name = contents[1];
                    String body = contents[2];
                    // ExitApp is rewritten to return, ignoring case, so a script's exit ends only
                    // its own function rather than the whole persistent AutoHotkey process.
                    if (body.ToLower().Contains("exitapp"))
                    {
                        body = Regex.Replace(body, "exitapp", "return", RegexOptions.IgnoreCase);
                    }
                    // This check is case-sensitive, so a body containing only "Return" still gets
                    // a lowercase return appended.
                    if (!body.Contains("return"))
                    {
                        body += "\r\nreturn";
                    }
                    // Spaces and other non-word characters become underscores, e.g. profile
                    // "Living Room" and name "TV On" give Living_Room_TV_On().
                    scriptMethods.Append(FunctionName(profile, name) +
                        "()\r\n{\r\nCritical\r\n" + body + "\r\n}\r\n");
                    // Each ::Name:: hotstring calls the function built from the same profile and name.
                    launcherMethods.Append("::" + profile.Replace(" ", "_") + "_" + name.Replace(" ", "_") + "::" +
                            "\r\n" + FunctionName(profile, name) + "()\r\n" +
                            "return\r\n");
                }
                // Since every body's ExitApp was rewritten, this function is the one place left
                // that ends the process.
                scriptMethods.Append("TouchControlCompiledScriptExit()" + "\r\n" + "{" +
                    "\r\nExitApp" + "\r\n" + "}" + "\r\n");
                // The return after the hotstrings ends the auto-execute section, so the function
                // definitions below are not run when the script starts.
                compiledScripts.Append(launcherMethods.ToString() + "\r\n" + "return" + "\r\n\r\n");
                compiledScripts.Append(scriptMethods.ToString());
                // Relative path, so the file is overwritten in the current working directory on
                // each compile.
                File.WriteAllText("TouchControlCompiledAHKScripts.ahk", compiledScripts.ToString());
                // The returned Process is not kept and its redirected output is never read.
                Process.Start(new ProcessStartInfo("AutoHotKey.exe")
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    Arguments = "TouchControlCompiledAHKScripts.ahk",
                    CreateNoWindow = true,
                });
            }
        }

        private static string FunctionName(string profile, string name)
        {
            // \W matches any non-word character, so punctuation as well as spaces become
            // underscores.
            return Regex.Replace(profile + "_" + name, @"\W", "_");
        }
    }
}
