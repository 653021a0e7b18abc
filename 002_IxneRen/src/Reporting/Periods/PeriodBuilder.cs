/*
 * Turns the date range in StartDate and EndDate into lists of period labels by month, quarter and
 * year. It also exposes a shared BindingSource that callers filter through ApplyFilter. Each list
 * method moves the start back to the first day of its period, then steps forward while the step
 * date is not past EndDate, so a range that ends before that first day gives an empty list. The
 * constructor runs the app-wide initializer before anything else.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Reporting.Periods
{
    partial class PeriodBuilder
    {
        protected DateTime StartDate;

        /// <summary>
        /// Inclusive bound: a period is listed when its first day is on or before this date, so an
        /// EndDate of Mar 10 still yields March.
        /// </summary>
        protected DateTime EndDate;

        protected BindingSource BindingSource;

        // The name that the cash report uses for the same binding source.
        protected object bindingSource1
        {
            get { return BindingSource; }
            set { BindingSource = (BindingSource)value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetMonthlyPeriods()
        {
            List<string> list = new List<string>();
            int year = StartDate.Year;
            int month = StartDate.Month;
            // Starting on day 1 keeps AddMonths from drifting between month lengths; e.g.
            // StartDate Jan 15 and EndDate Mar 10 give Jan 1, Feb 1 and Mar 1, three labels.
            for (DateTime dateTime = new DateTime(year, month, 0x1); dateTime <= EndDate; dateTime = dateTime.AddMonths(0x1))
            {
                list.Add(dateTime.ToString(Resources.StringTable.umiMnrVVBZ(111130)));
            }
            return list;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetQuarterlyPeriods()
        {
            List<string> list = new List<string>();
            int year = StartDate.Year;
            int num = StartDate.Month;
            // Label parts indexed by Month / 3 of a quarter's first month: months 1, 4, 7 and 10
            // map to indexes 0, 1, 2 and 3.
            string[] array = new string[0x4]
            {
Resources.StringTable.umiMnrVVBZ(70946),
Resources.StringTable.umiMnrVVBZ(70870),
Resources.StringTable.umiMnrVVBZ(70876),
Resources.StringTable.umiMnrVVBZ(70882)
            };
            // Moves back to the quarter's first month: StartDate in month 5 gives (5-1)/3*3+1 = 4,
            // so the steps run Apr 1, Jul 1, Oct 1 and on.
            for (DateTime dateTime = new DateTime(year, (num - 0x1) / 0x3 * 0x3 + 0x1, 0x1); dateTime <= EndDate; dateTime = dateTime.AddMonths(0x3))
            {
                list.Add(dateTime.ToString(Resources.StringTable.umiMnrVVBZ(111150)) + array[dateTime.Month / 0x3] + Resources.StringTable.umiMnrVVBZ(111164));
            }
            return list;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetYearlyPeriods()
        {
            List<string> list = new List<string>();
            int year = StartDate.Year;
            // Twelve-month steps from Jan 1 give one label per calendar year, up to and including
            // EndDate's year.
            for (DateTime dateTime = new DateTime(year, 0x1, 0x1); dateTime <= EndDate; dateTime = dateTime.AddMonths(0xC))
            {
                list.Add(dateTime.ToString(Resources.StringTable.umiMnrVVBZ(111150)));
            }
            return list;
        }
        /// <summary>
        /// Sets the filter on the shared binding source and returns that same instance, so every
        /// holder of it sees the filtered view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BindingSource ApplyFilter(string filter)
        {
            SetFilter(BindingSource, filter);
            return BindingSource;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PeriodBuilder()
        {
            PrepareDependencies();
            InitializeInstance(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilter(object bindingSource, object filter)
        {
            ((System.Windows.Forms.BindingSource)bindingSource).Filter = (string)filter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PrepareDependencies()
        {
            App.Startup.Initializer.Initialize();
        }
    }
}
