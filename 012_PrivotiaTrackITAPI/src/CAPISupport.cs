using System;
using System.Collections;
using System.Reflection;

namespace Privotia.TrackITAPI
{
	/// <summary>
	/// Builds the lookup tables that are filled from attributes on the API's own methods.
	/// </summary>
	public class CAPISupport
	{
		public CAPISupport()
		{
		}

		/// <summary>
		/// Builds the method table: every public static method marked [WMSupport] in this assembly,
		/// keyed by its class name without the leading 'C' followed by the method name, e.g.
		/// CEmployee.Save is "EmployeeSave" and CSubmit.WorkflowAction is "SubmitWorkflowAction".
		/// Each value is a CStandardMethod.
		/// </summary>
		public static Hashtable LoadWebMethods()
		{
			Hashtable hshMethods = new Hashtable();

			foreach (Type tClass in typeof(CAPISupport).Assembly.GetTypes())
			{
				string sClassName = tClass.Name;
				if (sClassName.StartsWith("C"))
				{
					sClassName = sClassName.Substring(1);
				}

				foreach (MethodInfo miMethod in tClass.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
				{
					WMSupportAttribute wmsAttribute = (WMSupportAttribute)Attribute.GetCustomAttribute(miMethod, typeof(WMSupportAttribute));
					if (wmsAttribute == null)
					{
						continue;
					}

					CStandardMethodDelegate delMethod = (CStandardMethodDelegate)Delegate.CreateDelegate(typeof(CStandardMethodDelegate), miMethod);
					hshMethods.Add(sClassName + miMethod.Name, new CStandardMethod(delMethod, wmsAttribute.Transacted));
				}
			}

			return hshMethods;
		}

		/// <summary>
		/// Builds the CCopyValues exception table: each static method marked [CopyException],
		/// keyed by the attribute's HashTableKey ("Item" or "Path.Item"), as a CDelCopyException.
		/// </summary>
		public static Hashtable LoadCopyExceptions()
		{
			Hashtable hshExceptions = new Hashtable();

			foreach (MethodInfo miMethod in typeof(CCopyValues).GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				CopyException ceAttribute = (CopyException)Attribute.GetCustomAttribute(miMethod, typeof(CopyException));
				if (ceAttribute != null)
				{
					hshExceptions.Add(ceAttribute.HashTableKey, Delegate.CreateDelegate(typeof(CDelCopyException), miMethod));
				}
			}

			return hshExceptions;
		}

		/// <summary>
		/// Builds the CDefaultValues exception table: each static method marked
		/// [DefaultValueException], keyed by "Column" or "Table.Column", as a
		/// CDelDefaultValueException.
		/// </summary>
		public static Hashtable LoadDefaultValueExceptions()
		{
			Hashtable hshExceptions = new Hashtable();

			foreach (MethodInfo miMethod in typeof(CDefaultValues).GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				DefaultValueException dveAttribute = (DefaultValueException)Attribute.GetCustomAttribute(miMethod, typeof(DefaultValueException));
				if (dveAttribute != null)
				{
					hshExceptions.Add(dveAttribute.HashTableKey, Delegate.CreateDelegate(typeof(CDelDefaultValueException), miMethod));
				}
			}

			return hshExceptions;
		}
	}
}
