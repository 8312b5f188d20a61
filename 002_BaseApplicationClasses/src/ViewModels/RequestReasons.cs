/*
 * Values StartViewVMFactory receives when the start view must open first.
 */
namespace BaseApplicationClasses.ViewModels
{
    public enum RequestReasons { FirstTime, IncorrectSignature, IncorrectHardWareValues, Overdue, GeneratedByUs,
    NoReason}
}
