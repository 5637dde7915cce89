/*
 * Declares project storage: load one project by id, list every project in short form, replicate a
 * project, and answer a yes-or-no query keyed by contact id.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    public interface IClipadProjectDao
    {
        ClipadProject Load(string id);

        IList<ClipadProjectShort> LoadAll();

        ClipadProject Replicate(ClipadProject clipadProject);
        bool HasPropertyByClipadContactId(string clipadClientId);
    }
}
