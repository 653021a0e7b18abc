using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The period report base (Reporting.Periods.PeriodBuilder) under the member name that the fee
/// report uses for the range's end.
/// </summary>
class ReportBase : Reporting.Periods.PeriodBuilder
{
    protected DateTime tddKeiOSWE
    {
        get { return EndDate; }
        set { EndDate = value; }
    }
}
