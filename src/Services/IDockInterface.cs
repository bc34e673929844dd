/*
 * Declares port status codes and an asynchronous contract, generic over the dock type, for
 * scanning docks, finding one by serial number, connecting, disconnecting, and reading
 * manufacturer name and serial number.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VesperApp.Services
{
    public enum ErrorTypes : byte
    {
        PORT_OK,
        PORT_CLOSED,
        /// <summary>
        /// TOTAL_MSGS comes after the other codes, so its value, 2, equals the number of codes
        /// before it.
        /// </summary>
        TOTAL_MSGS,
    }

    public interface IDockInterface<T>
    {
        // Async methods for scanning and connecting docks
        Task<IEnumerable<T>> ScanDocksAsync(bool forceRefresh = false);
        Task StopDocksScanAsync();
        Task<T> GetDockBySerialNumberAsync(string serialnum);
        Task<bool> DockConnect(T d);
        Task<bool> DockDisconnect();

        Task<string> GetManufacturerName();
        Task<string> GetSerialNumber();
    }

}
