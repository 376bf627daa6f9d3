using System;
using System.Windows.Forms;

namespace MKV_Modifier
{
    /// <summary>
    /// An exception to be thrown if we try to perform a multiple-access task while we are already running, to prevent messing up variables.
    /// </summary>
    public class AlreadyRunningException : System.ApplicationException
    {
        /// <summary>
        /// Thrown when a background job is asked to start while another one is still running.
        /// </summary>
        public AlreadyRunningException()
            : base( "Asynchronous operation already running" )
        {
        }
    }
}
