// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.DomainModel
{
    /// <summary>The object type FolderElementData of the model: its name and relations.</summary>
    public static class FolderElementData
    {
        public static readonly string FullName = "Siemens.Automation.DomainModel.FolderElementData";

        public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(103, RelationKind.Children);
    }
}
