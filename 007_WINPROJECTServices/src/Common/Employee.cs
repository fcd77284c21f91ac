namespace WIN_PROJECT.Common
{
    /// <summary>
    /// The staff member asking for a stock report (TonKhoService.GetAll/GetAllV2); the reports
    /// read nothing from it.
    /// </summary>
    public class Employee
    {
    }
}
