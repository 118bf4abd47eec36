// Stand-in for LaunchBox's plugin API: only the members that HexControls and the BigBox stand-in use.
using Unbroken.LaunchBox.Plugins.Data;

namespace Unbroken.LaunchBox.Plugins
{
    /// <summary>
    /// An element of a BigBox theme view. BigBox passes it the selected game and the keys; a key
    /// method returns false when the element does not handle the key.
    /// </summary>
    public interface IBigBoxThemeElementPlugin
    {
        void OnSelectionChanged(FilterType filterType, string filterValue, IPlatform platform, IPlatformCategory category, IPlaylist playlist, IGame game);
        bool OnEnter();
        bool OnEscape();
        bool OnUp(bool held);
        bool OnDown(bool held);
        bool OnLeft(bool held);
        bool OnRight(bool held);
        bool OnPageUp();
        bool OnPageDown();
    }

    public enum FilterType
    {
        None
    }
}
