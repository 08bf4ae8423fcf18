/*
 * Registers a BepInEx plugin whose Awake copies the plugin logger into a static field, applies the
 * Harmony patches declared in this assembly, then registers a direct load with OtherLoader for
 * "infernal_dragon" in the folder holding this DLL. The static constructor sets BasePath before
 * Awake can run, so the load call always has the folder.
 */
using HarmonyLib;
using System.IO;
using System.Reflection;

namespace EvroNix.InfernalDragonPrototype
{
    [BepInEx.BepInPlugin(GUID, NAME, VERSION)]
    [BepInEx.BepInDependency("nrgill28.Sodalite", "0.3.7")]
    [BepInEx.BepInDependency("deli.imguihelper", BepInEx.BepInDependency.DependencyFlags.SoftDependency)]
    [BepInEx.BepInDependency("h3vr.otherloader", BepInEx.BepInDependency.DependencyFlags.SoftDependency)]
    public partial class InfernalDragonPrototypePlugin : BepInEx.BaseUnityPlugin
    {
        public const string GUID = "EvroNix.InfernalDragonPrototype", NAME = "Infernal Dragon Prototype", VERSION = "1.0.0";
        public static readonly string BasePath;
        /// <summary>
        /// Hides the inherited instance Logger so other code can log through a static field; it
        /// stays null until Awake runs.
        /// </summary>
        public static new BepInEx.Logging.ManualLogSource Logger;

        static InfernalDragonPrototypePlugin()
        {
            BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        void Awake()
        {
            Logger = base.Logger;

            this.LoadAssets();
        }
        private void LoadAssets()
        {
            new Harmony(GUID).PatchAll(Assembly.GetExecutingAssembly());

            OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, GUID, "", "", "infernal_dragon", "");
        }
    }
}
