using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The period report base (Reporting.Periods.PeriodBuilder) under the member names that the fee
/// report uses: the range's end and the period labels.
/// </summary>
class ReportBase : Reporting.Periods.PeriodBuilder
{
    protected DateTime tddKeiOSWE
    {
        get { return EndDate; }
        set { EndDate = value; }
    }

    protected List<string> Q7RKKvxPis()
    {
        return GetMonthlyPeriods();
    }

    protected List<string> f2tK9DY2WE()
    {
        return GetQuarterlyPeriods();
    }

    protected List<string> wSKKvLh6w5()
    {
        return GetYearlyPeriods();
    }
}
