/*
 * Holds one file's name, type, size and date in process-wide static fields.
 */
using System;

namespace MELROLIX.Core
{
    public struct fileinfo
    {
        public static string _fileName;
        public static string _fileType;
        public static long _size;
        public static DateTime _fileDate;
    }
}
