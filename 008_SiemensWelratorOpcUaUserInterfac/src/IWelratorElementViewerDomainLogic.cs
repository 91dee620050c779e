/*
 * Element viewer domain logic, also an IServiceProvider, that finds data blocks, tag tables and
 * technology objects as untyped objects and returns program block, tag table, technology object
 * and software unit folders as IBrowsable.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Online.Interfaces.Import;

namespace Siemens.Welrator.OpcUa.UserInterface
{
    internal interface IWelratorElementViewerDomainLogic: IServiceProvider
    {
        string ConfigurationObjectId { get; }
        object FindDataBlocks();
        object FindTagTables();
        object FindTechnologyObjects();
        IBrowsable FindProgramBlockFolder();
        IBrowsable FindTagTablesFolder();
        IBrowsable FindTechnologyObjectsFolder();
        IBrowsable FindSoftwareUnitsFolder();
    }
}
