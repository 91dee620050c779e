// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.DomainModel
{
    /// <summary>The object type FolderData of the model: its name and relations.</summary>
    public static class FolderData
    {
        public static readonly string FullName = "Siemens.Automation.DomainModel.FolderData";

        public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(101, RelationKind.Children);
        public static readonly RelationId AggregatedElements = GeneratedCodeHelper.CreateRelationId(102, RelationKind.Children);
    }
}
