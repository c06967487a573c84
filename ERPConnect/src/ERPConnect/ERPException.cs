/*
 * Exception type for the library that carries an extra ABAPException text next to the message.
 * That field defaults to "", is set by the constructors that take it, and survives serialization
 * because GetObjectData writes it and the protected constructor reads it back under the same key.
 */
using System;
using System.Text;
using Support;

namespace ERPConnect
{
	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	public class ERPException: Exception
	{
		/// <summary>
		/// 
		/// </summary>
		public string ABAPException = "";

		/// <summary>
		/// 
		/// </summary>
		public ERPException()
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="AbapException"></param>
		public ERPException(string message, string AbapException) : base(message)
		{
			// Execute stores the back-end's error text here when return code 2 occurs.
			this.ABAPException = AbapException;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="InnerException"></param>
		public ERPException(string message, Exception InnerException): base(message, InnerException)
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="InnerException"></param>
		/// <param name="AbapException"></param>
		public ERPException(string message, Exception InnerException, string AbapException): base(message, InnerException)
		{
			this.ABAPException = AbapException;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="message"></param>
		public ERPException(string message): base(message)
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			// Serialize data for our base classes.

			base.GetObjectData(info, context);
			// Save our private members in the SerializationInfo object.
			
			
			if (info == null)
				throw new System.ArgumentNullException("info"); 
			// The key must match the one read in the deserialization constructor.
			info.AddValue("ABAPException", ABAPException);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ERPException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Our base class constructor will restore the public data

			if (info == null)
				throw new System.ArgumentNullException(StringTable.ReadStringAt21116Len40());
			// GetString throws SerializationException when the key is missing.
			ABAPException = info.GetString("ABAPException");
		}
	}
}
