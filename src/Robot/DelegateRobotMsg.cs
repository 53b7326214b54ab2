/*
 * Callback signature for robot messages; the message is passed as an untyped object.
 */
namespace Brivono.Dalvarix.Model.Robot
{
    public delegate void DelegateRobotMsg(object msg);
}
