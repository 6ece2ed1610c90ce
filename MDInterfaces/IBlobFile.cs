/*
 * A named blob of raw bytes, with an extension and optional creation time.
 */
using System;

namespace MDInterfaces
{
    public interface IBlobFile
    {
        DateTime? CreationTime { get; set; }
        string Name { get; set; }
        string Extension { get; set; }
        byte[] Data { get; set; }
    }
}
