/*
 * Declares P/Invoke entry points into the native ET199_32.dll for enumerating, opening and closing
 * devices, verifying and changing a PIN, and sending execute and control commands. Each takes a
 * byte-array context buffer and returns a uint. All of them are private, and the only public
 * member, ValidatePin, returns null without calling any of them.
 */
using System.Runtime.InteropServices;

namespace Spirit.UI.Code
{
    internal class Et199X32
    {
        [DllImport("ET199_32.dll", EntryPoint = "ETEnum")]
        private static extern uint ETEnum(byte[] pEtContextList, ref uint dwEt199Count);

        [DllImport("ET199_32.dll", EntryPoint = "ETOpen")]
        private static extern uint ETOpen(byte[] pEtContextList);

        [DllImport("ET199_32.dll", EntryPoint = "ETClose")]
        private static extern uint ETClose(byte[] pEtContextList);

        [DllImport("ET199_32.dll", EntryPoint = "ETVerifyPin")]
        private static extern uint ETVerifyPin(byte[] pEtContextList, byte[] pbPin, uint dwPinLen, uint dwPinType);

        [DllImport("ET199_32.dll", EntryPoint = "ETChangePin")]
        private static extern uint ETChangePin(byte[] pEtContextList, byte[] pbOldPin, uint dwOldPinLen, byte[] pbNewPin,
            uint dwNewPinLen, uint dwPinType, byte byPinTryCount);

        /// <summary>
        /// Each byte[] is passed to native code as a pointer to the array data. The ref uint lets
        /// native code write a count back into pdwBytesReturned.
        /// </summary>
        [DllImport("ET199_32.dll", EntryPoint = "ETExecute")]
        private static extern uint ETExecute(byte[] pEtContextList, byte[] lpszFileId, byte[] pInBuffer,
                   uint dwInbufferSize, byte[] pOutBuffer, uint dwOutBufferSize, ref uint pdwBytesReturned);

        [DllImport("ET199_32.dll", EntryPoint = "ETControl")]
        private static extern uint ETControl(byte[] pEtContextList, uint dwCtlCode, byte[] pInBuffer,
                   uint dwInbufferSize, byte[] pOutBuffer, uint dwOutBufferSize, ref uint pdwBytesReturned);

        public static string ValidatePin()
        {
            string strException = null;

            return strException;
        }
    }
}
