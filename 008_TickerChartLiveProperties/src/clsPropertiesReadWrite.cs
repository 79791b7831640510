/*
 * Loads and saves settings objects as XML files, guarding each write with a temporary copy and
 * each read with a backup. A write serializes to a tmp file, reads it back to verify it, then
 * replaces the target. A tmp file left by an interrupted write is restored by the next read. Reads
 * try that leftover tmp file, then the main file, then the Xml_old backup made after the last good
 * read. ReadProperties and WriteXMLProperties share one lock. The class also offers binary
 * cloning, property copying and XML comparison.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Common;
using Common.ServerLogger;
using ObtaRia;


namespace TickerChartLive_Properties
{
    public class clsPropertiesReadWrite
    {
        /// <summary>
        /// Set once in the static constructor from FilesPaths. The default-properties folder is
        /// further adjusted per workspace through WorkSpaceUtils.
        /// </summary>
        private static readonly string defaultPropertiesPath;
        /// <summary>
        /// Holding folder for in-progress writes. Tmp names use only the target's file name plus
        /// the Xml_old extension, so targets with the same name in different folders share one tmp
        /// slot.
        /// </summary>
        private static readonly string tmpPropertiesPath;
        /// <summary>
        /// Tmp files that fail to parse are moved here on reads, or to the write folder below on
        /// writes, instead of being deleted. Each gets a Bad extension and a timestamp.
        /// </summary>
        private static readonly string failedReadAttemptsPath;
        private static readonly string failedWriteAttemptsPath;
        /// <summary>
        /// One lock shared by reads and writes, so within this process a read never overlaps a file
        /// being replaced by another thread.
        /// </summary>
        private static object filesLock;

        #region static functions
        /// <summary>
        /// return default properties path
        /// </summary>
        public static string GetDefaultPropertiesPath(Type objType)
        {
            // Example: for clsCompanyTradeProperties the result is the workspace-adjusted default
            // folder followed by "clsCompanyTradeProperties" and the Xml extension.
            // WriteDefaultProperties builds the same path inline and must stay in step with this.
            string path = WorkSpaceUtils.GetPathAccordingToWorkSpace(defaultPropertiesPath) + objType.Name + TickerChartLive.Resources.FileExtensions.Xml;
            return path;
        }

        public static clsProperties ReadDefaultProperties(Type objType)
        {
            string path = GetDefaultPropertiesPath(objType);
            clsProperties obj;

            // ReadProperties already returns a fresh instance when the file is missing. This
            // fallback therefore runs only when an existing file cannot be read from its tmp copy,
            // the file itself or its backup.
            if (!ReadProperties(objType, path, out obj))
            {
                //read default object
                obj = (clsProperties)Activator.CreateInstance(objType);
            }

            return obj;
        }

        public static clsApplicationProperties ReadApplicationProperties()
        {
            string path = WorkSpaceUtils.GetApplicationPropertiesPath();
            clsProperties obj;
            Type objType = typeof(clsApplicationProperties);

            // A failed read falls back to English and the light blue theme. SetTheme runs before
            // SetThemeColors so the copied colors are those of that theme. SetTheme changes the
            // application-wide theme, not just this object.
            if (!ReadProperties(objType, path, out obj))
            {
                //read default object
                obj = (clsProperties)Activator.CreateInstance(objType);
                ((clsApplicationProperties)obj).MainFormSettings.ApplicationLanguage = ApplicationLanguage.ENGLISH;
                Main.SetTheme(ApplicationTheme.LightBlueTheme);
                ((clsApplicationProperties)obj).SetThemeColors();
            }
            return (clsApplicationProperties)obj;
        }

        public static bool ReadProperties(System.Type objType, string fileName, out clsProperties properties)
        {
            lock (filesLock)
            {
                // A missing file is not an error: a new default instance is returned with true.
                // Only a file that exists but cannot be read gives false.
                if (File.Exists(fileName))
                {
                    return ReadXMLFile(fileName, objType, out properties);
                }
                properties = (clsProperties)System.Activator.CreateInstance(objType);
                return true;
            }
        }

        /// <summary>
        /// Tries sources in order: a tmp file left by an interrupted write, the main file, then the
        /// Xml_old backup. A main file that parses is copied to the backup at once, so the backup
        /// tracks the latest version that parsed.
        /// </summary>
        private static bool ReadXMLFile(string fileName, System.Type type, out clsProperties obj)
        {
            obj = null;
            try
            {
                // A tmp file that parses wins over the main file, because it was written after the
                // main file was last replaced.
                if (TryToReadLastTMPVersionOfTheFile(fileName, type, ref obj)) return true;
                if (TryReadXMLFile(fileName, type, out obj))
                {
                    SaveACopyFromThePreviousPropertiesFile(obj, fileName);
                }
                else
                {
                    // The backup name is the main file name with Xml_old appended. A missing or
                    // unreadable backup ends the read with false.
                    string oldFileName = fileName + TickerChartLive.Resources.FileExtensions.Xml_old;
                    if (!File.Exists(oldFileName))
                        return false;

                    if (!TryReadXMLFile(oldFileName, type, out obj))
                        return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Exceptions from the copy or delete steps land here. obj is reset so a false
                // result never comes with a half-processed object.
                obj = null;
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        private static bool TryToReadLastTMPVersionOfTheFile(string fileName, System.Type type, ref clsProperties obj)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            // This is the same tmp name WriteXMLToFile uses for this target, which is how a write
            // interrupted after creating the tmp file is found.
            string tmpFile = tmpPropertiesPath + Path.DirectorySeparatorChar + fileInfo.Name + TickerChartLive.Resources.FileExtensions.Xml_old;
            if (!File.Exists(tmpFile))
            {
                return false;
            }
            
            if (!TryReadXMLFile(tmpFile, type, out obj))
            {
                // A bad tmp file is moved aside so it is not retried on every read. ReadXMLFile
                // then continues with the main file.
                MoveToFailedAttemptsFolder(tmpFile, failedReadAttemptsPath);
                return false;
            }
            // Promotes the tmp copy to the main file and refreshes the backup from it, deleting
            // the tmp file only after that. If any step throws, the tmp file is still there for
            // the next attempt.
            if (fileInfo.Exists) File.Delete(fileInfo.FullName);
            File.Copy(tmpFile, fileInfo.FullName);
            SaveACopyFromThePreviousPropertiesFile(obj, fileInfo.FullName);
            File.Delete(tmpFile);
            return true;
        }

        private static bool TryReadXMLFile(string fileName, System.Type type, out clsProperties obj)
        {
            obj = null;
            try
            {
                using (Stream myFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.None))
                using (StreamReader myStreamReader = new StreamReader(myFileStream))
                {
                    // Built for the runtime type, whose parameterless constructor runs first, so
                    // any element absent from the file keeps its default.
                    XmlSerializer mySerializer = new XmlSerializer(type);
                    obj = (clsProperties)mySerializer.Deserialize(myStreamReader);
                    // The theme check runs after every successful parse, including the
                    // verification read in WriteXMLToFile.
                    ValidateThemeColorProperties(obj);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        private static void ValidateThemeColorProperties(clsProperties newObjProperties)
        {
            // Recolors only when a theme is loaded and the object's saved ScreenTheme differs from
            // the current theme name. WriteXMLProperties stamps ScreenTheme on save, so a file
            // reread under the same theme keeps its colors.
            if (newObjProperties is IThemeProperties && ObtaRia.Main.CurrentTheme != null &&
                ((IThemeProperties)newObjProperties).ScreenTheme != ObtaRia.Main.CurrentThemeName)
                ((IThemeProperties)newObjProperties).SetThemeColors();
        }

        public static void WriteDefaultProperties(ref clsProperties obj)
        {
            string fileName = WorkSpaceUtils.GetPathAccordingToWorkSpace(defaultPropertiesPath) + obj.GetType().Name + TickerChartLive.Resources.FileExtensions.Xml;
            // False here makes members whose ShouldSerialize method returns this flag, such as
            // ColumnsAutoFill, drop out of default-properties files.
            obj.SetNeedSerializeDefaultProperties(false);
            WriteXMLProperties(ref obj, fileName);
        }

        public static void WriteApplicationProperties(ref clsApplicationProperties obj)
        {
            // Every writer except WriteDefaultProperties sets the flag to true, so flag-controlled
            // members like ColumnsAutoFill are written.
            obj.SetNeedSerializeDefaultProperties(true);
            clsProperties properties = obj;
            WriteXMLProperties(ref properties, WorkSpaceUtils.GetApplicationPropertiesPath());
        }

        public static void WritePropertiesForSecuredWorkSpace(ref clsProperties obj, string fileName)
        {
            obj.SetNeedSerializeDefaultProperties(true);
            WriteXMLProperties(ref obj, fileName);
        }

        public static void WriteProperties(ref clsProperties obj, string fileName)
        {
            obj.SetNeedSerializeDefaultProperties(true);
            WriteXMLProperties(ref obj, fileName);
        }

        private static void WriteXMLProperties(ref clsProperties obj, string fileName)
        {
            lock (filesLock)
            {
                // Theme-aware objects get the current theme name stamped in before serializing.
                // The bool result of WriteXMLToFile is dropped, so write failures show up only in
                // the log.
                if (obj is IThemeProperties)
                    ((IThemeProperties)obj).ScreenTheme = Main.CurrentThemeName;
                WriteXMLToFile(obj, fileName);
            }
        }

        private static bool WriteXMLToFile(clsProperties obj, string fileName)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);

                string tmpFile = tmpPropertiesPath + Path.DirectorySeparatorChar + fileInfo.Name + TickerChartLive.Resources.FileExtensions.Xml_old;
                FileInfo tmpFileInfo = new FileInfo(tmpFile);
                if (!Directory.Exists(tmpFileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(tmpFileInfo.DirectoryName);
                }
                // A stale tmp file from an earlier attempt is deleted first, so the verification
                // below reads only this write's output.
                if(File.Exists(tmpFile)) File.Delete(tmpFile);
                string xmlStr = ToXML(obj);
                // An empty or malformed serialization is rejected before anything is written,
                // leaving the target untouched.
                if (string.IsNullOrEmpty(xmlStr) || !ValidatorUtils.IsValidXml(xmlStr)) return false;

                FileUtils.WriteAllTextAndBlockTillFinished(tmpFile, xmlStr);

                clsProperties objRead;
                // Round-trip check: the tmp file must deserialize as the same type before it may
                // replace the target. Otherwise it is moved to the failed-write folder and the
                // target stays as it was.
                if (!TryReadXMLFile(tmpFile, obj.GetType(), out objRead))
                {
                    MoveToFailedAttemptsFolder(tmpFile, failedWriteAttemptsPath);
                    return false;
                }
                if (!Directory.Exists(fileInfo.DirectoryName)) Directory.CreateDirectory(fileInfo.DirectoryName);
                if (File.Exists(fileName))
                {
                    // Between this delete and the copy the target does not exist. If the process
                    // stops here, the tmp file remains and the next read restores it through
                    // TryToReadLastTMPVersionOfTheFile.
                    File.Delete(fileName);
                }
                File.Copy(tmpFile, fileName);
                // Deleting the tmp file last marks the write complete; a leftover tmp file means
                // the copy may not have finished.
                File.Delete(tmpFile);
                return true;
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        private static void SaveACopyFromThePreviousPropertiesFile(clsProperties obj, string fileName)
        {
            try
            {
                //Build check point for the failed file
                string backup = fileName + TickerChartLive.Resources.FileExtensions.Xml_old;
                // Replaces any older backup with the file just read. Failures are only logged, so
                // a successful read is not undone.
                if (File.Exists(backup)) File.Delete(backup);
                File.Copy(fileName, backup);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private static void MoveToFailedAttemptsFolder(string fileName, string failedFolderPath)
        {
            try
            {
                if (!File.Exists(fileName)) return;
                FileInfo sourceFile = new FileInfo(fileName);
                // The moved file is named after the source, plus the Bad extension, plus the
                // current time in yyyyMMdd_HHmmss form. Two moves of the same name within one
                // second collide, File.Move throws, and the error is only logged.
                string failedFilepath = failedFolderPath + Path.DirectorySeparatorChar + sourceFile.Name + TickerChartLive.Resources.FileExtensions.Bad+
                    ConversionUtils.ToString(System.DateTime.Now, TickerChartLive.Resources.DateFormats.yyyyMMdd_HHmmss);
                FileInfo fileInfo = new FileInfo(failedFilepath);
                if (!Directory.Exists(fileInfo.DirectoryName))
                    Directory.CreateDirectory(fileInfo.DirectoryName);
                File.Move(fileName, failedFilepath);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        public static clsProperties CloneProperties(clsProperties obj)
        {
            // Deep copy by a binary round trip through memory. Every object in the graph must be
            // [Serializable], or Serialize throws.
            System.Runtime.Serialization.IFormatter mySerializer
                = new BinaryFormatter();
            System.IO.Stream memorystream = new System.IO.MemoryStream();
            using (memorystream)
            {
                mySerializer.Serialize(memorystream, obj);
                memorystream.Seek(0, System.IO.SeekOrigin.Begin);
                return (clsProperties)mySerializer.Deserialize(memorystream);
            }
        }

        public static void CopyObject(clsProperties sourceObject, clsProperties destObject)
        {
            if (sourceObject == null || destObject == null) return;
            Type sourceType = sourceObject.GetType();
            Type destType = destObject.GetType();

            // Shallow, reflection-based copy of each public property that the destination also has
            // by name. Values are assigned as they are, so reference values such as arrays end up
            // shared by both objects. A destination property that cannot take the value makes
            // SetValue throw.
            foreach (PropertyInfo sourcePropertyInfo in sourceType.GetProperties())
            {
                var destPropertyInfo = destType.GetProperty(sourcePropertyInfo.Name);
                if (destPropertyInfo == null)
                {
                    continue;
                }
                var propertyValue = sourcePropertyInfo.GetValue(sourceObject, null);
                destPropertyInfo.SetValue(destObject, propertyValue, null);
            }
        }

        public static bool IsEqualXML(clsProperties firstObj, clsProperties secondObj)
        {
            // Equal only when both objects serialize to identical strings. Each object's own
            // serialize-defaults flag shapes its output, so objects with equal values can still
            // compare unequal.
            string firstXmlStr = ToXML(firstObj);

            return string.Equals(ToXML(secondObj), firstXmlStr);
        }

        private static string ToXML(clsProperties obj)
        {
            // Uses the runtime type rather than clsProperties so subclass members are included.
            // Exceptions are not caught here.
            XmlSerializer mySerializer = new XmlSerializer(obj.GetType());
            using (var sw = new StringWriter())
            {
                mySerializer.Serialize(sw, obj);
                return sw.ToString();
            }
        }

        static clsPropertiesReadWrite()
        {
            // Runs before the first use of any static member, so the paths and the lock exist
            // before ReadProperties or WriteXMLProperties can run.
            defaultPropertiesPath = FilesPaths.PATH_DEFAULT_PROPERTIES;
            tmpPropertiesPath = FilesPaths.PATH_WRITE_PROPERTIES_TMP;
            failedReadAttemptsPath = FilesPaths.PATH_FAILED_READ_PROPERTIES_ATTEMPTS;
            failedWriteAttemptsPath = FilesPaths.PATH_FAILED_WRITE_PROPERTIES_ATTEMPTS;
            filesLock = new object();
        }
    }
}
