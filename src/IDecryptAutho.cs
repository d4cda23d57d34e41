/*
 * Init loads content; the three getters then return values it decoded.
 */
using System;

namespace NetDiskDLL
{
    public interface IDecryptAutho
    {
        void Init(String content);

        String GetEnterpriseNumber();

        String GetProviderTime();

        String GetProviderNumber();
    }
}
