// Does the host's part: makes the plugin's manifest, finds the method named by the first argument
// and runs it on each line of standard input as "CALLSHARP Name(IN, OUT)" would, printing OUT.
using System;
using System.Linq;
using EmueraPluginExample;
using MinorShift.Emuera.Runtime.Utils.PluginSystem;

var manifest = new PluginManifest();
Console.WriteLine($"{manifest.PluginName} {manifest.PluginVersion} by {manifest.PluginAuthor}");
var method = manifest.GetPluginMethods().First(m => m.Name == args[0]);
string? line;
while ((line = Console.ReadLine()) != null)
{
    var callArgs = new[] { new PluginMethodParameter(line), new PluginMethodParameter("") };
    method.Execute(callArgs);
    Console.WriteLine(callArgs[1].strValue);
}
