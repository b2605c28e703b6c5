// Stands in for ComponentFactory.Krypton.Toolkit.KryptonManager: holds the global palette mode.
using System.ComponentModel;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonManager : Component
    {
        private static PaletteModeManager _globalPaletteMode = PaletteModeManager.Office2007Blue;

        public KryptonManager() { }

        public KryptonManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>Palette used by every control whose PaletteMode is Global; shared by all managers.</summary>
        public PaletteModeManager GlobalPaletteMode
        {
            get { return _globalPaletteMode; }
            set { _globalPaletteMode = value; }
        }
    }
}
