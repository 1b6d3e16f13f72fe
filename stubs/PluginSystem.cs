// Stands in for the host engine's plugin API: only the members that the plugin and the example
// host call, so the plugin builds and runs without the engine.
using System.Collections.Generic;

namespace MinorShift.Emuera.Runtime.Utils.PluginSystem
{
    public interface IPluginMethod
    {
        string Name { get; }
        string Description { get; }
        void Execute(PluginMethodParameter[] args);
    }

    public abstract class PluginManifestAbstract
    {
        protected List<IPluginMethod> methods = new();

        /// <summary>
        /// The methods that the manifest registered, in the order it added them.
        /// </summary>
        public IReadOnlyList<IPluginMethod> GetPluginMethods() => methods;

        public abstract string PluginName { get; }
        public abstract string PluginDescription { get; }
        public abstract string PluginVersion { get; }
        public abstract string PluginAuthor { get; }
    }

    public class PluginMethodParameter
    {
        public string strValue;

        public PluginMethodParameter(string value)
        {
            strValue = value;
        }
    }

    public class PluginManager
    {
        private static readonly PluginManager instance = new();

        public static PluginManager GetInstance() => instance;
    }
}
