namespace EVVEVAN.FV2016.Web.Models
{
    /// <summary>
    /// The top banner's configuration document ("topbanner-config"): whether the banner shows the
    /// live stream, and which.
    /// </summary>
    public class BannerConfig
    {
        public Config Config { get; set; }
        public Video Video { get; set; }
    }

    public class Config
    {
        public bool EnableVideo { get; set; }
    }

    public class Video
    {
        public string Description { get; set; }
        public string SelectedStreamingChannel { get; set; }
    }
}
