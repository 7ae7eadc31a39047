namespace valviRel.ea1x_support_lib.Content.RealTimeUserControl.ViewModel
{
    /// <summary>
    /// Eine Zeile der Beispieldaten EnergyDataSource (ChartData.cs): Erzeugung je Region/Land und Energietraeger.
    /// </summary>
    public class EnergyProduction
    {
        public string Region { get; set; }
        public string Country { get; set; }
        public double Coal { get; set; }
        public double Oil { get; set; }
        public double Gas { get; set; }
        public double Nuclear { get; set; }
        public double Hydro { get; set; }
    }
}
