// Stand-in for LaunchBox's plugin API: only the members that HexControls and the BigBox stand-in use.
namespace Unbroken.LaunchBox.Plugins.Data
{
    public interface IPlatform
    {
    }

    public interface IPlatformCategory
    {
    }

    public interface IPlaylist
    {
    }

    public interface IGame
    {
        string Title { get; }
        int StarRating { get; }
        ImageDetails[] GetAllImagesWithDetails();
    }

    public class ImageDetails
    {
        public string FilePath { get; set; }
        public string ImageType { get; set; }
    }
}
