/*
 * Supplies sample data for charts: a fixed list of six energy rows and a collection of 1000 random
 * numeric points. NumericDataSample fills its NumericDataCollection in its constructor, so each
 * new instance gets its own random Y values. Each point raises property-change notifications when
 * X or Y changes, so a chart bound to a point redraws when it is edited.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace valviRel.de90_support_lib.Content.RealTimeUserControl.ViewModel
{
    /// <summary>
    /// The six rows are added in this order, and a bound chart sees them in this order; each Region
    /// appears twice, so grouping by region gives pairs.
    /// </summary>
    public class EnergyDataSource : List<EnergyProduction>
    {
        public EnergyDataSource()
        {
            this.Add(new EnergyProduction { Region = "America", Country = "CAN", Coal = 400d, Oil = 100d, Gas = 175d, Nuclear = 225d, Hydro = 350d });
            this.Add(new EnergyProduction { Region = "Asia", Country = "CHN", Coal = 925d, Oil = 200d, Gas = 350d, Nuclear = 400d, Hydro = 625d });
            this.Add(new EnergyProduction { Region = "Europe", Country = "RUS", Coal = 550d, Oil = 200d, Gas = 250d, Nuclear = 475d, Hydro = 425d });
            this.Add(new EnergyProduction { Region = "Asia", Country = "AUS", Coal = 450d, Oil = 100d, Gas = 150d, Nuclear = 175d, Hydro = 350d });
            this.Add(new EnergyProduction { Region = "America", Country = "USA", Coal = 800d, Oil = 250d, Gas = 475d, Nuclear = 575d, Hydro = 750d });
            this.Add(new EnergyProduction { Region = "Europe", Country = "FRA", Coal = 375d, Oil = 150d, Gas = 350d, Nuclear = 275d, Hydro = 325d });
        }
    }

    public class NumericDataSample : NumericDataCollection
    {
        public NumericDataSample()
        {
            Random random = new Random();
            for(int i=0 ; i < 1000; i++)
            {
                double index = i;
                // Random.Next(30) returns 0 to 29, so Y always lies in 50 to 79; for example a
                // draw of 12 gives Y = 62, while X runs 0 to 999.
                double value = random.Next(30);

                // Index is not set, so it keeps its default of 0 on every sample point; only X
                // carries the position.
                this.Add(new NumericDataPoint() { X = index, Y = value + 50 });
            }
        }
    }

    /// <summary>
    /// An ObservableCollection of data points to be displayed on a chart.
    /// </summary>
    public class NumericDataCollection : ObservableCollection<NumericDataPoint>
    {
        public NumericDataCollection() : base()
        {

        }
    }

    public class NumericDataPoint : ViewModelBase
    {
        #region Props.

        private double _y;
        private double _x;

        public double Y
        {
            get { return _y; }
            set
            {
                // Equal values return early so no PropertyChanged is raised when nothing changed;
                // the comparison is exact double equality.
                if (_y == value)
                    return;
                _y = value;
                this.RaisePropertyChanged(() => this.Y);
            }
        }

        public double X
        {
            get { return _x; }
            set
            {
                if (_x == value)
                    return;

                _x = value;
                this.RaisePropertyChanged(() => this.X);
            }
        }

        /// <summary>
        /// Index raises no change notification, unlike X and Y, so bindings do not see later writes
        /// to it.
        /// </summary>
        public int Index { get; set; }

        #endregion

        /// <summary>
        /// A sample point prints as "Index 0, X 5, Y 62".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Index {0}, X {1}, Y {2}", Index, X, Y);
        }
    }
}
