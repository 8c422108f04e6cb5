/*
 * Lists the error kinds a page can report, with fixed integer values 0 to 6.
 */
namespace ValtaLor.Business
{
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum ErrorType
    {
        siteClose = 0,
        ipForbid = 1,
        paraError = 2,
        allowUserReg = 3,
        other = 4,
        _404 = 5,
        NotFind = 6
    }
}
