/*
 * Wraps one integer message code for event handlers; only the constructor sets it.
 */
using System;
using System.Windows.Forms;

namespace DTW
{
  public  class ThreadNotifyEventArgs : EventArgs
    {
      public ThreadNotifyEventArgs(int msgCode)
      {
          MessageCode = msgCode;
      }
      public int MessageCode { get; private set; }
    }
}
