// Stand-in for evtanex's net.evtanex.AutoQualityChooser.AutoQualityChooser: lowers the quality level when the game runs slowly.
namespace net.evtanex.AutoQualityChooser
{
    /// <summary>Lowers the quality level when the game runs slowly; here it only holds its settings.</summary>
    public class AutoQualityChooser
    {
        public AutoQualityChooserSettings settings = new AutoQualityChooserSettings();
    }
}
