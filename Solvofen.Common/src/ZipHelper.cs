/*
 * Zips a whole directory into one zip file, replacing any file already at that path.
 */
using System.IO;
using System.IO.Compression;

namespace Solvofen.Common
{
    /// <summary>
    /// 压缩
    /// </summary>
    public class ZipHelper
    {
        /// <summary>把目录压缩为 zip 文件（已存在时覆盖）；level 大于5时最大压缩</summary>
        public void ZipFileFromDirectory(string sourceDir, string zipFile, int level)
        {
            if (File.Exists(zipFile)) File.Delete(zipFile);
            // Any level of 6 or more picks Optimal, anything else Fastest; false leaves the source
            // folder's name out of entry paths.
            ZipFile.CreateFromDirectory(sourceDir, zipFile, level > 5 ? CompressionLevel.Optimal : CompressionLevel.Fastest, false);
        }
    }
}
