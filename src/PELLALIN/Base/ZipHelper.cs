/*
 * Packs a list of files into a zip archive and unpacks an archive into a folder through
 * SharpZipLib streams. CreateZip stores each file flat under its file name at compression level 9.
 * ExtractZip recreates each entry's folders under the target directory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

namespace PELLALIN.Base
{
    public static class ZipHelper
    {
        /// <summary>
        /// Entry names drop the folder part, so files with the same name from different folders
        /// become entries with the same name.
        /// </summary>
        public static void CreateZip(string zipPath, List<string> files)
        {
            using (FileStream outstream = File.Create(zipPath))
            {
                using (ZipOutputStream zipStream = new ZipOutputStream(outstream))
                {
                    zipStream.SetLevel(9);
                    byte[] buffer = new byte[4096];
                    foreach (string filePath in files)
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                        {
                            ZipEntry entry
                                = new ZipEntry(Path.GetFileName(fileStream.Name));
                            entry.DateTime = fileInfo.LastWriteTime;
                            entry.Size = fileStream.Length;
                            zipStream.PutNextEntry(entry);
                            int count;
                            // A Read returning 0 ends the loop; the final zero-length Write adds
                            // nothing.
                            do
                            {
                                count = fileStream.Read(buffer, 0, buffer.Length);
                                zipStream.Write(buffer, 0, count);
                            }
                            while (count > 0);
                        }
                    }
                }
            }
        }

        public static void ExtractZip(string zipPath, string targetDir)
        {
            // The trailing backslash makes baseFullPath end in a separator. For a target folder
            // out, a path inside out2 then fails the prefix check instead of matching out.
            if (!targetDir.EndsWith("\\"))
            {
                targetDir = targetDir + "\\";
            }
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            string baseFullPath = Path.GetFullPath(targetDir);
            using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipPath)))
            {
                ZipEntry entry;
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    string fileName = Path.GetFileName(entry.Name);
                    // Entries with no file-name part, such as folder entries, are skipped; their
                    // folders are created when a file inside them is written.
                    if (fileName == string.Empty)
                    {
                        continue;
                    }
                    string destPath = Path.GetFullPath(Path.Combine(targetDir, entry.Name));
                    // Entries whose combined path resolves outside the target folder, for example
                    // through .. segments, are skipped; the comparison ignores case, as Windows
                    // paths do.
                    if (!destPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // An entry in a subfolder needs its folders made first.
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                    using (FileStream fileStream = File.Create(destPath))
                    {
                        int count;
                        byte[] buffer = new byte[0x800];
                        // zipStream.Read returns 0 at the end of the current entry rather than the
                        // archive, so each file receives only its own bytes, copied in 2048-byte
                        // chunks.
                        while (true)
                        {
                            count = zipStream.Read(buffer, 0, buffer.Length);
                            if (count > 0)
                            {
                                fileStream.Write(buffer, 0, count);
                                continue;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}
