/*
 * Exception type that carries only a message, passed to the base Exception.
 */
using System;

namespace Brivono.Dalvarix.Model.CameraLight
{
    public class MultiCamException : Exception
    {
        public MultiCamException(string error) : base(error) { }
    }
}
