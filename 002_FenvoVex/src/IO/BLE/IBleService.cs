/*
 * A BLE service, identified by its UUID, that groups its characteristics.
 */
namespace FenvoVex.IO.BLE
{
    using System;
    using System.Collections.Generic;

    public interface IBleService
    {
        Guid Uuid { get; }

        IEnumerable<IBleCharacteristic> Characteristics { get; }
    }
}
