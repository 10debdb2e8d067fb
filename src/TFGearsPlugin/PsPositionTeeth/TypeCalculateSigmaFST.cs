namespace SelroLia.Gears.Plugin
{
    enum TypeCalculateSigmaFST
    {
        Specified = 0,
        Approximately
    }

    enum TypeGostStressCalculation
    {
        Contact = 0,
        Bending
    }
}
