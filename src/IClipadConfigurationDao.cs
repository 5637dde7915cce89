/*
 * Declares reading and saving of one stored configuration object.
 */
namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    public interface IClipadConfigurationDao
    {
        ClipadConfiguration Get();

        void Save(ClipadConfiguration clipadConfiguration);
    }
}
