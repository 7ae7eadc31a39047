/*
 * Supplies sample data for charts: EnergyDataSource is a plain list filled with six fixed
 * production rows, and NumericDataSample fills an observable collection with 1000 points whose X
 * counts up and whose Y is random. Each NumericDataPoint raises a change notification through the
 * MVVM Light base class only when X or Y actually changes, so a bound chart redraws on edits.
 * Index is a plain property and raises no notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;

namespace valviRel.ea1x_support_lib.Content.RealTimeUserControl.ViewModel
{
    /// <summary>
    /// Defines a collection of EnergyProduction items
    /// </summary>
    public class EnergyDataSource : List<EnergyProduction>
    {
        /// <summary>
        /// Constructor that adds six EnergyProduction items to the collection
        /// </summary>
        public EnergyDataSource()
        {
            // Rows keep this order in the list. Each Region appears twice and each Country once,
            // so grouping by Region gives three groups of two rows.
            this.Add(new EnergyProduction { Region = "America", Country = "CAN", Coal = 400, Oil = 100, Gas = 175, Nuclear = 225, Hydro = 350 });
            this.Add(new EnergyProduction { Region = "Asia", Country = "CHN", Coal = 925, Oil = 200, Gas = 350, Nuclear = 400, Hydro = 625 });
            this.Add(new EnergyProduction { Region = "Europe", Country = "RUS", Coal = 550, Oil = 200, Gas = 250, Nuclear = 475, Hydro = 425 });
            this.Add(new EnergyProduction { Region = "Asia", Country = "AUS", Coal = 450, Oil = 100, Gas = 150, Nuclear = 175, Hydro = 350 });
            this.Add(new EnergyProduction { Region = "America", Country = "USA", Coal = 800, Oil = 250, Gas = 475, Nuclear = 575, Hydro = 750 });
            this.Add(new EnergyProduction { Region = "Europe", Country = "FRA", Coal = 375, Oil = 150, Gas = 350, Nuclear = 275, Hydro = 325 });
        }
    }

    /// <summary>
    /// Defines a collection of NumericDataPoints
    /// </summary>
    public class NumericDataSample : NumericDataCollection
    {
        /// <summary>
        /// Constructor that creates 1000 data points
        /// </summary>
        public NumericDataSample()
            : base()
        {
            // Random is seeded from the system clock, so the Y values differ from run to run.
            Random random = new Random();
            for (int i = 0; i < 1000; i++)
            {
                double x = i;
                // Next(30) returns 0 to 29, so Y is always a whole number from 50 to 79; for
                // example, a draw of 12 with i = 5 gives the point X 5, Y 62.
                double temp = random.Next(30);
                // Index is not assigned here and stays 0 on every point, and each Add raises
                // CollectionChanged on the collection.
                this.Add(new NumericDataPoint { X = x, Y = temp + 50 });
            }
        }
    }

    /// <summary>
    /// Defines a collection of NumericDataPoints
    /// </summary>
    public class NumericDataCollection : ObservableCollection<NumericDataPoint>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericDataCollection"/> class.
        /// </summary>
        public NumericDataCollection()
            : base()
        {

        }

        #endregion
    }

    /// <summary>
    /// A data point containing x and y properties both being numeric
    /// </summary>
    public class NumericDataPoint : ViewModelBase
    {
        #region Member Variables

        private double _y;
        private double _x;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value>the double value to plot on the y-axis</value>
        public double Y
        {
            get
            {
                return this._y;
            }
            set
            {
                // The exact comparison skips the notification when the same value is written
                // again. NaN never equals itself, so writing NaN always notifies.
                if (this._y == value)
                {
                    return;
                }
                this._y = value;
                RaisePropertyChanged(() => Y);
            }
        }


        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value>the double value to plot on the x-axis</value>
        public double X
        {
            get
            {
                return this._x;
            }
            set
            {
                if (this._x == value)
                {
                    return;
                }
                this._x = value;
                RaisePropertyChanged(() => X);
            }
        }

        /// <summary>
        /// Gets or sets the Index position of this point in its collection
        /// </summary>
        /// <value>the integer value representing the place where this point will be stored in its collection</value>
        public Int32 Index { get; set; }

        /// <summary>
        /// Returns this instance as a string
        /// </summary>
        /// <returns>the string holding the description of this class instance.</returns>
        public override string ToString()
        {
            // No format provider is passed, so X and Y are formatted with the current culture; Y
            // 62.5 reads 62,5 under a culture that uses a decimal comma.
            return String.Format("Index {0}, X {1}, Y {2}", this.Index, this.X, this.Y);
        }

        #endregion
    }


}
