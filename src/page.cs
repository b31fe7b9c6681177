/*
 * Pulls values out of raw HTML text using plain IndexOf searches rather than a parser. It can
 * return the value attribute of the __VIEWSTATE field or another named field, URL-encoded for
 * posting back. It can also return the text of the table cell after a label with tags stripped, or
 * the text between two delimiters, URL-decoded. A missing marker gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace norneto
{
	public class page
	{
		public page()
		{
		}

		public static string GetViewState(string pageCode)
		{
			String _viewState = string.Empty;
			// The first match wins, so a longer name that starts with __VIEWSTATE and comes
			// earlier in the page would be picked instead.
			int pos = pageCode.IndexOf("__VIEWSTATE");
			if (pos == -1)
			{
				return string.Empty;
			}
			pos = pageCode.IndexOf("value=", pos);
			// The -1 check keeps IndexOf from being called with a negative start index, which
			// would throw.
			pos = pos == -1 ? -1 : pageCode.IndexOf("\"", pos);
			if (pos == -1)
			{
				return string.Empty;
			}
			// Steps past the opening quote, so the value runs up to the next quote.
			pos++;
			int epos = pageCode.IndexOf("\"", pos);
			if (epos == -1)
			{
				return string.Empty;
			}
			try
			{
				_viewState = pageCode.Substring(pos, epos - pos);
				// Example: value="dDw=" yields dDw%3d. A failure in the catch returns null here,
				// unlike the sibling methods.
				_viewState = System.Web.HttpUtility.UrlEncode(_viewState, System.Text.Encoding.Default);
			}
			catch { _viewState = null; }
			return _viewState;
		}

		public static string GetHidenValue(string HidenName, string pageCode)
		{
			string _HidenValue = string.Empty;
			// The name may match anywhere in the text, including inside another attribute or in
			// visible text.
			int pos = pageCode.IndexOf(HidenName);
			if (pos == -1)
			{
				return string.Empty;
			}
			pos = pageCode.IndexOf("value=", pos);
			pos = pos == -1 ? -1 : pageCode.IndexOf("\"", pos);
			if (pos == -1)
			{
				return string.Empty;
			}
			pos++;
			int epos = pageCode.IndexOf("\"", pos);
			if (epos == -1)
			{
				return string.Empty;
			}
			try
			{
				_HidenValue = pageCode.Substring(pos, epos - pos);
				_HidenValue = System.Web.HttpUtility.UrlEncode(_HidenValue, System.Text.Encoding.Default);
			}
			catch { _HidenValue = string.Empty; }
			return _HidenValue;
		}

		public static string GetTabValue(string HidenName, string pageCode)
		{
			string _HidenValue = string.Empty;
			int pos = pageCode.IndexOf(HidenName);
			if (pos == -1)
			{
				return string.Empty;
			}
			if (HidenName.IndexOf("岗位描述") != -1 || HidenName.IndexOf("职位要求") != -1)
			{
				// For these two labels the value sits in the second table after the label, so the
				// search skips ahead to it before looking for a cell.
				pos = pageCode.IndexOf("<table", pos);
				pos = pos == -1 ? -1 : pageCode.IndexOf("<table", pos + 1);
				if (pos == -1)
				{
					return string.Empty;
				}
			}
			// If no cell is found, -1 is passed on and GetValue throws, which the catch turns into
			// an empty string.
			pos = pageCode.IndexOf("<td", pos);

			try
			{
				// Searching for ">" from the "<td" position skips the tag's own attributes; the
				// cell content runs up to "</td>".
				_HidenValue = GetValue(">", "</td>", pageCode, pos);
				// Repeatedly removes the first "<…>" span. Example: "<b>Name</b>" becomes
				// "Name</b>", then "Name". The text has already been URL-decoded by GetValue, so
				// "+" becomes a space.
				while (_HidenValue.IndexOf("<") != -1 && _HidenValue.IndexOf(">") != -1 && _HidenValue.IndexOf("<") < _HidenValue.IndexOf(">"))
				{
					_HidenValue = _HidenValue.Remove(_HidenValue.IndexOf("<"), _HidenValue.IndexOf(">") - _HidenValue.IndexOf("<") + 1);
				}
			}
			catch { _HidenValue = string.Empty; }
			return _HidenValue.Replace("\r\n", "").Trim();
		}

		public static string GetValue(string strleft, string strright, string pageCode)
		{
			return GetValue(strleft, strright, pageCode, 0);
		}

		/// <summary>
		/// 按指定的左右两个值截取获取中间值
		/// </summary>
		/// <param name="strleft">左值</param>
		/// <param name="strright">右值</param>
		/// <param name="pageCode">源字符串</param>
		/// <param name="thestart">开始位置</param>
		/// <returns>返回值</returns>
		public static string GetValue(string strleft, string strright, string pageCode, int thestart)
		{
			string _Value = string.Empty;
			int pos = pageCode.IndexOf(strleft, thestart);
			// The right marker is searched from the start of the left one, not from its end. If
			// they overlap, the computed length is negative, Substring throws and an empty string
			// is returned.
			int epos = pos == -1 ? -1 : pageCode.IndexOf(strright, pos);
			if (pos == -1 || epos == -1)
			{
				return string.Empty;
			}
			pos = pos + strleft.Length;
			try
			{
				_Value = pageCode.Substring(pos, epos - pos);
				_Value = System.Web.HttpUtility.UrlDecode(_Value, System.Text.Encoding.Default);
			}
			catch { _Value = string.Empty; }
			return _Value;
		}


	}
}
