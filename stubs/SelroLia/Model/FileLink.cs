// Stand-in for the SelroLia CAD host API (not the real host): a link to a file.

namespace SelroLia.Model
{
    public class FileLink
    {
    }
}
