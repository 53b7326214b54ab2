/*
 * Lists the one target-object name, UpperPCGeneral, used to tag configuration rows.
 */
namespace Brivono.Dalvarix.DataService
{
    public enum TargetOjbect
    {
        UpperPCGeneral
    }
}
