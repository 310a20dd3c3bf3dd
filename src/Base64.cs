/*
 * Converts strings to and from Base64 via UTF-8 bytes, returning the input unchanged when
 * conversion throws.
 */
using UnityEngine;
using System;
using System.Text;

public class Base64 {
	public Base64()
	{
	}
	public static string EncodeBase64(string source)
	{
		//编码方式 
		Encoding encode = Encoding.UTF8;  
		string result;
		byte[] bytes = encode.GetBytes(source);    
		try
		{
			result = Convert.ToBase64String(bytes);  
		}
		catch
		{
			result = source;
		}
		return result;
	}
	public static string DecodeBase64(string result)
	{
		string decode = string.Empty; 
		//编码方式 
		Encoding encode = Encoding.UTF8;  
		try
		{
			// Text that is not valid Base64 throws here, so the caller gets it back unchanged.
			byte[] bytes = Convert.FromBase64String(result);  
			decode = encode.GetString(bytes); 
		}
		catch
		{
			decode = result;
		}
		return decode;
	}
}
