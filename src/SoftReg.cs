using System;
using Microsoft.Win32;

namespace FlashASP
{
	/// <summary>
	/// The registration of this copy. The machine code is derived from this machine, and a
	/// registration code passes only when it is the one derived from that machine code. A code
	/// that passes is kept for the current user under Software\company\product\version.
	/// </summary>
	public class SoftReg
	{
		private static SoftReg instance;
		private string keyName;
		private string productVersion;

		private SoftReg(string version,string company,string product)
		{
			this.keyName="Software\\"+company+"\\"+product+"\\"+version;
			this.productVersion=product+version;
		}

		public static SoftReg Instance(string version,string company,string product)
		{
			if(instance==null)
				instance=new SoftReg(version,company,product);
			return instance;
		}

		public string GetMachineCode()
		{
			return toCode(Environment.MachineName+Environment.OSVersion.ToString()+Environment.ProcessorCount.ToString());
		}

		private bool checkCode(string code)
		{
			return code==toCode(GetMachineCode()+productVersion);
		}

		/// <summary>
		/// A code that passes is stored and true is returned. Any other code stores nothing.
		/// </summary>
		public bool Register(string code)
		{
			code=code.Trim().ToUpper();
			if(!checkCode(code))
				return false;
			RegistryKey key=Registry.CurrentUser.CreateSubKey(keyName);
			key.SetValue("RegCode",code);
			key.Close();
			return true;
		}

		public bool IsReg()
		{
			RegistryKey key=Registry.CurrentUser.OpenSubKey(keyName);
			if(key==null)
				return false;
			object code=key.GetValue("RegCode");
			key.Close();
			return code!=null && checkCode(code.ToString());
		}

		// The MD5 of the text as four groups of four hex digits, e.g. "1A2B-3C4D-5E6F-7081".
		private string toCode(string s)
		{
			byte[] hash=System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(s));
			string code="";
			for(int i=0;i<8;i++)
			{
				if(i>0 && i%2==0)
					code+="-";
				code+=hash[i].ToString("X2");
			}
			return code;
		}
	}
}
