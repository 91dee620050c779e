using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration;

namespace Siemens.Welrator.Tech.Framework.Editor
{
	abstract partial class AbstractConfigurationViewDlc<T>
	{
		/// <summary>
		/// The property name of a member of the SSI encoder's data block, given as a typed path:
		/// <c>PropName(dlc =&gt; dlc.Configuration.BehaviorDI0.FunctionDI)</c> is
		/// "Configuration.BehaviorDI0.FunctionDI".
		/// </summary>
		protected static string PropName(Expression<Func<SSIDataBlock, object>> member)
		{
			var names = new Stack<string>();
			Expression current = member.Body;
			while (current is UnaryExpression unary)
			{
				current = unary.Operand;
			}
			while (current is MemberExpression access)
			{
				names.Push(access.Member.Name);
				current = access.Expression;
			}
			return string.Join(".", names);
		}
	}
}
