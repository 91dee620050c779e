/*
 * Holds the event data for property changes (a ChangeType) and an immutable Dependancy value that
 * pairs a name with a ChangeType.
 */
using System;

namespace Siemens.Welrator.Tech.TmBase.Model
{
	class PropertyChangedEventArgs : EventArgs
	{
		public PropertyChangedEventArgs(ChangeType changeType)
		{
			ChangeType = changeType;
		}

		public ChangeType ChangeType { get; private set; }
	}

	struct Dependancy
	{
		public Dependancy(string name, ChangeType type) : this()
		{
			Name = name;
			Type = type;
		}

		public string Name { get; private set; }
		public ChangeType Type { get; private set; }
	}
}
