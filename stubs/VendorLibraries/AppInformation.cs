// Stand-in for the maker's AlbeLix library: the app information that a host hands to SollaVan.
namespace AlbeLix.Models
{
    public class AppInformation
    {
        public int AppId { get; set; }
        public string AppName { get; set; }
        public double Version { get; set; }
        public string BuildNumber { get; set; }
        public string BuildId { get; set; }
        public string PromoTag { get; set; }
        public Features Features { get; set; } = new Features();
    }

    public class Features
    {
        public bool Advertisements { get; set; }
        public bool Expires { get; set; }
        public bool LiteRegistration { get; set; }
        public bool TipScreen { get; set; }
    }
}
