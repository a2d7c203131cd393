/*
 * Sends a two-part order code as an XML request, either to a native library (performRequest) or by
 * HTTP POST (the string overload of performRequestPW), and returns the reply parsed as an
 * XmlDocument. Both paths return null instead of throwing on any failure or empty reply.
 * xDKIIdentCode marshals the request and enlarges the reply buffer when the native call asks for
 * more room.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;

namespace GalriVia
{
	public class FTIC
	{
		/// <summary>
		/// The native call reads the request from a BSTR and writes a UTF-16 reply into a
		/// caller-supplied buffer of aLen bytes.
		/// </summary>
		[DllImport("xDKIIdentCode.dll")]
		static extern int performRequestPW(IntPtr aRequest, IntPtr aResponse, int aLen);
	
		/// <summary>
		///  local performRequest
		/// </summary>
		public static XmlDocument performRequest(string ic1, string ic2)
		{
			try
			{
				string request = "", result="";
				XmlDocument xReply = null;
				try
				{
					request = "<?xml version='1.0' encoding='UTF-8'?><Envelope><Request><Value>Characteristics</Value><Value>Materials</Value><Value>Ordercode</Value><Value>SEKTOR</Value></Request><Data><Ordercode><Part1>" + ic1 + "</Part1><Part2>" + ic2 + "</Part2></Ordercode></Data></Envelope>"; 
					// A null or empty result, including the empty string xDKIIdentCode returns
					// after an exception, leaves xReply null.
					result = xDKIIdentCode(ref request);
					if (!String.IsNullOrEmpty(result))
					{
						xReply = new XmlDocument();
						// With no resolver, LoadXml fetches no external DTDs or entities.
						xReply.XmlResolver = null;
						xReply.LoadXml(result);
					}
				}
				catch (Exception)
				{
					xReply = null;
				}
				return xReply;
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		///  dll call
		/// </summary>
		private static string xDKIIdentCode(ref string aRequest)
		{
			IntPtr preq = IntPtr.Zero;
			string reply = null;
			const int BUFSIZE = 16384;
			IntPtr preply = IntPtr.Zero;
			int ret = 0;
			try 
			{
				preq = Marshal.StringToBSTR(aRequest);
				preply = Marshal.AllocHGlobal(BUFSIZE);
				ret = performRequestPW(preq, preply, BUFSIZE);

				// A result other than 1 is taken as the negated byte count needed: for ret -40000
				// the buffer is replaced by one of 40000 bytes and the call is repeated.
				if (ret != 1)
				{
					Marshal.FreeHGlobal(preply);
					preply = Marshal.AllocHGlobal(-ret);
					ret = performRequestPW(preq, preply, -ret);
				}

				// The reply is read as UTF-16 up to its first null character.
				reply = Marshal.PtrToStringUni(preply);
				Marshal.FreeBSTR(preq);
				Marshal.FreeHGlobal(preply);
			}
			catch (Exception)
			{
				reply = "";
			}
			return reply; 
		}

		/// <summary>
		/// http
		/// </summary>
		public static XmlDocument performRequestPW(string ic1, string ic2)
		{

			try
			{


			HttpWebRequest httpRequest = null;
			HttpWebResponse httpResponse = null;
			StreamReader reader = null;
			Byte[] requestBytes = null;
			Stream stream = null;
			XmlDocument xReply = null;
		
      try
      {
        // An ic1 of two or fewer characters skips the request, so null is returned.
        if (ic1.Length > 2)
        {
        httpRequest = (HttpWebRequest)HttpWebRequest.Create(
				  @"https://www.parts-service.example/cfp/PartInfo/PartInfo");

        httpRequest.Method = "POST";
				httpRequest.Timeout = 2000;
				httpRequest.ContentType = "application/x-www-form-urlencoded";
        // HTTP/1.0 is used, and the two-second Timeout covers both opening the request stream and
        // getting the response.
        httpRequest.ProtocolVersion = HttpVersion.Version10;
        
				requestBytes = System.Text.Encoding.UTF8.GetBytes(
					"<Envelope><Request><Value>Characteristics</Value><Value>Materials</Value><Value>Ordercode</Value></Request>" +
					"<Data><Ordercode><Part1>" + ic1 + "</Part1><Part2>" + ic2 + "</Part2></Ordercode></Data>" +
					"<Message/>"+
					"</Envelope>");

				// ContentLength must be set before GetRequestStream opens the stream.
				httpRequest.ContentLength = requestBytes.Length;
				stream = httpRequest.GetRequestStream();
				stream.Write(requestBytes, 0, requestBytes.Length);

				httpResponse = (HttpWebResponse)httpRequest.GetResponse();
				reader = new StreamReader(httpResponse.GetResponseStream(),
					System.Text.Encoding.UTF8);
				
				xReply = new XmlDocument();
				xReply.XmlResolver = null;
				xReply.LoadXml(reader.ReadToEnd());
        }
			}
			catch(Exception)
			{
				xReply = null;
				}

			// Cleanup the streams and the response.
			if(httpResponse != null)  httpResponse.Close();
			if(reader != null)  reader.Close();

			httpResponse = null;
			reader = null;
			return xReply;
			}
			catch 
			{
			}
			return null;

		}


	}
}
