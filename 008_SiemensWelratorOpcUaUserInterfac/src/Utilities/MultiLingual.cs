/*
 * Turns a lambda that reads a resource property, for example () => Res.Name, into resource-based
 * multilingual text. It uses the member's name and declaring type rather than the property's
 * value. A null lambda yields empty text.
 */
using System;
using System.Linq.Expressions;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.UserInterface.Utilities
{
	static class MultiLingual
	{
		public static MultilingualText Load(Expression<Func<string>> exp, params MultilingualText[] formatParams)
		{
			if (exp is null) return MultilingualTextFactory.CreateStringBased(string.Empty);
			if (exp.Body is not MemberExpression member) throw new Exception("Parameter must be a member expression like 'MyResourceClass.MyResourceName'");

			var memberItem = member.Member;			
			return MultilingualTextFactory.CreateResourceBased(memberItem.Name, memberItem.DeclaringType, formatParams);
		}
	}
}
