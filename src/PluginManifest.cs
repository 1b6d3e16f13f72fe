/*
 * Registers this plugin's methods with the Emuera plugin system and supplies its metadata. The
 * constructor adds one instance each of the HTML fix and the date translation to the inherited
 * methods list.
 */
using MinorShift.Emuera.Runtime.Utils.PluginSystem;

namespace EmueraPluginExample
{
    public class PluginManifest : PluginManifestAbstract
    {
        public PluginManifest() 
        {
            methods.Add(new Functions.Fixes.HTMLFix());
            methods.Add(new Functions.Fixes.TranslateDates());
        }

        public override string PluginName { get => "EraBlueResort Translation Plugin"; }
        /// <summary>
        /// Inside this verbatim string each doubled quote stands for a single quote in the ERB
        /// sample text.
        /// </summary>
        public override string PluginDescription { get => @"
Example Emuera Plugin
ERB code for test purposes:

#DIMS OUT_VAR_TEST = """"
CALLSHARP HelloWorld()
CALLSHARP ParametersAndReferences(""This line was passed from ERB!"", OUT_VAR_TEST)
PRINTFORML %OUT_VAR_TEST%
CALLSHARP ERBExecutionExample()

        "; }
        public override string PluginVersion { get => "1.0"; }
        public override string PluginAuthor { get => "GALLAVAN"; }
    }
}
