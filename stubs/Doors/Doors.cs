// Stand-in for IBM DOORS (doors.exe), the client of a requirements server, which is not rebuilt and reaches no
// server. Called as "doors -b <script.dxl> -user ... -password ... ...", it reads the DXL script's string
// variables (modulePath, pathSyncToEa, pathLogFile), reads the module from the stand-in's own module file at the
// module path (one requirement a line: DOORS Id, heading and text, separated by tabs), writes the requirements
// as the CSV that the script writes, and logs the script's logLine("INFO", ...) lines; a missing module is
// logged as an ERROR line, as the script does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

internal static class Doors
{
    private static int Main(string[] args)
    {
        var script = File.ReadAllText(args[Array.IndexOf(args, "-b") + 1]);
        var variables = Regex.Matches(script, "^string (\\w+) = \"(.*)\"", RegexOptions.Multiline).Cast<Match>()
            .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value.Replace("\\\\", "\\"));
        var log = new StringBuilder();
        void LogLine(string level, string text) => log.Append($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {text}\n");

        var modulePath = variables["modulePath"];
        if (!File.Exists(modulePath))
        {
            LogLine("ERROR", "Cannot open the module " + modulePath);
            File.WriteAllText(variables["pathLogFile"], log.ToString());
            return 1;
        }

        var csv = new StringBuilder();
        foreach (var line in File.ReadAllLines(modulePath).Where(l => l.Length > 0))
        {
            csv.Append(string.Join(",", line.Split('\t').Select(v => "\"" + v.Replace("\"", "\"\"") + "\""))).Append("\r\n");
        }
        File.WriteAllText(variables["pathSyncToEa"], csv.ToString());

        foreach (Match logLine in Regex.Matches(script, "logLine\\(\"INFO\", (.*)\\)"))
        {
            var parts = Regex.Matches(logLine.Groups[1].Value, "\"([^\"]*)\"|(\\w+)").Cast<Match>();
            LogLine("INFO", string.Concat(parts.Select(p => p.Groups[1].Success ? p.Groups[1].Value : variables[p.Groups[2].Value])));
        }
        File.WriteAllText(variables["pathLogFile"], log.ToString());
        return 0;
    }
}
