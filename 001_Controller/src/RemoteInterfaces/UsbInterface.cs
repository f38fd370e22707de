/*
 * Adapts the DS5100AUSB static driver to the RemoteInterface contract, so that instrument is
 * driven like the other transports. It keeps only an open flag and passes every transfer straight
 * to the driver. Text replies come from DS5100AUSB.Read, and binary replies come from ReadBytes
 * with a 4-byte header stripped.
 */
using System;
using Controller.Drivers;

namespace Controller.RemoteInterfaces
{
	class UsbInterface : RemoteInterface
	{
		private bool isOpen;

		internal override bool Open()
		{
			// The flag is set before the device check, so IsOpen reads true even when Open returns
			// false.
			isOpen = true;
			return DS5100AUSB.FindDS5100A();
		}

		internal override void Close(CloseReason reason)
		{
			isOpen = false;
			base.Close(reason);
		}

		internal override bool IsOpen
		{
			get { return this.isOpen; }
		}

		internal override bool SendCommand(string command)
		{
			return DS5100AUSB.Wirte(command);
		}

		internal override bool SendQuery(string query, out string response)
		{
            response = string.Empty;
		    if (!DS5100AUSB.Wirte(query))
                return false;

            response = DS5100AUSB.Read();
            if (response == null)
            {
                response = string.Empty;
                return false;
            }
            // Only trailing line feeds are removed; a carriage return would remain.
            response = response.TrimEnd('\n');
            return true;
		}

		internal override bool SendQuery(string query, byte[] buffer, out int length)
		{
            var headerLength = 4;
            length = 0;
		    if (!DS5100AUSB.Wirte(query))
                return false;

            // ヘッダーを取るためにバッファに１ブロック分多く取る
            var tmpbuffer = new byte[buffer.Length + headerLength];
            // The extra four bytes leave room for the header; with a 1000-byte buffer, a reported
            // 504 gives length 500, copied from offset 4.
            length = DS5100AUSB.ReadBytes(tmpbuffer) - headerLength;// ヘッダーをディクリメント
            
            if(length <= 0)
            {
                length = 0;
                return false;
            }

            Array.Copy(tmpbuffer, headerLength, buffer, 0, length);                
            return true;
		}

		/// <summary>
		/// Block transfers and timeout settings are not provided here; each of these methods throws
		/// NotSupportedException.
		/// </summary>
		internal override byte[] SendQuery(string query, bool delimiter)
		{
			throw new NotSupportedException();
		}

		internal override bool SendCommand(string command, byte[] buffer, int start, int length, bool delimiter)
		{
			throw new NotSupportedException();
		}

		internal override void SetSendTimeout(int timeout)
		{
			throw new NotSupportedException();
		}

		internal override int GetSendTimeout()
		{
			throw new NotSupportedException();
		}

		internal override void SetReceiveTimeout(int timeout)
		{
			throw new NotSupportedException();
		}

		internal override int GetReceiveTimeout()
		{
			throw new NotSupportedException();
		}
	}
}
