/// <summary>
/// The period report base (Reporting.Periods.PeriodBuilder) under the name that the fee report
/// derives from.
/// </summary>
class ReportBase : Reporting.Periods.PeriodBuilder
{
}
