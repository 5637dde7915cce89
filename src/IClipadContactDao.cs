/*
 * Declares contact storage: load one contact by id, list every contact in short form, replicate a
 * contact.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    public interface IClipadContactDao
    {
        ClipadContact Load(string id);

        IList<ClipadContactShort> LoadAll();

        ClipadContact Replicate(ClipadContact clipadContact);

    }
}
