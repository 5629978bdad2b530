/*
 * Contract for pinging, starting, and locally or remotely shutting down or restarting a computer.
 */
namespace NASPowerManager
{
    interface IComputerManagement
    {
        bool Ping();
        void Start();
        void LocalShutdown();
        void RemoteShutdown();
        void LocalRestart();
        void RemoteRestart();
    }
}
