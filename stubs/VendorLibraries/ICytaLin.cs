// Stand-in for the maker's CytaLin library: the logger that a host hands to SollaVan.
namespace CytaLin.Commons.Interfaces
{
    public interface ICytaLin
    {
        void Info(string message);
    }
}
