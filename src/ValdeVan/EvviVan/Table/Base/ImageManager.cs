/*
 * Holds two image stores. The first holds embedded images keyed by name (generated names look like
 * "bin1"), each remembering the file it came from. The second is a cache of resized bitmaps keyed
 * by a cell image's binary reference name or file name. GetImage resolves a CellImage from the
 * embedded store or from disk, scales it through ResizeImage (which refreshes the cache), and
 * hands back clones so the stores keep their own images. ChangeToEmbeddedImage turns a file
 * reference into a shrunk, re-encoded embedded entry; the Append and Load methods write that store
 * to XML as base64 "binary" elements and read it back, and Clear and Dispose release both stores.
 */
using System;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace ValdeVan.EvviVan.Table.Base
{
    public class ImageManager
    {
        #region xml identifiers  

        /// <summary>
        /// Element and attribute names shared by the writers and LoadEmbeddedImages, so the XML
        /// that is written can be read back.
        /// </summary>
        private static class XmlIdentifiers
        {
            internal const string Binary = "binary";

            internal const string Ident = "ident";
            internal const string Size = "size";
        }

        #endregion 

        #region constructors

        public ImageManager()
        {
        }

        /// <summary>
        /// Clones every embedded image into the new instance, but stores each clone with an empty
        /// file reference and does not copy the resize cache. An exception partway through leaves
        /// the copy only partly filled.
        /// </summary>
        protected ImageManager(ImageManager imageManager)
        {
            try
            {
                foreach (KeyValuePair<string, EmbeddedImageEntry> item in imageManager.m_EmbeddedImages) 
                    InsertEmbeddedImage((Image)item.Value.Image.Clone(), item.Key);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region public methods

        public ImageManager CreateCopy()
        {
            return new ImageManager(this);
        }

        /// <summary>
        /// The caller owns the returned image: embedded images are cloned and file images are
        /// loaded fresh. An unknown BinaryRefName makes the clone call fail, and the catch turns
        /// that into null, as it does for a missing file.
        /// </summary>
        public Image GetImage(CellImage cellImage)
        {
            try
            {
                if (cellImage == null)
                    return null;
                if (cellImage.IsBinaryRef)
                    return (Image) GetEmbeddedImage(cellImage.BinaryRefName).Clone();
                if (File.Exists(cellImage.FileName))
                    return Image.FromFile(cellImage.FileName);
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Returns null for an empty maxSize, and an error image when the cell image, its embedded
        /// entry or its file is missing. A cache hit needs the cached target size to equal the size
        /// computed now. For example, a 2000x1000 source zoomed into 500x500 is cached at 500x250;
        /// a later 500x400 request (also 500x250) reuses it, while 600x600 (600x300) rescales.
        /// </summary>
        public Image GetImage(CellImage cellImage, Size maxSize)
        {
            try
            {
                if (maxSize.IsEmpty)
                    return null;
                if (cellImage == null)
                    return GetErrorImage(maxSize);
                // Uses the same key that ResizeImage stores under: the binary ref name for
                // embedded images, otherwise the file name.
                string identifier = GetCacheIdentifier(cellImage);
                if (!string.IsNullOrEmpty(identifier))
                    if (m_ImageCache.ContainsKey(identifier))
                    {
                        Size originalSize = m_ImageCache[identifier].OriginalSize;
                        Size cachedSize = CalculateResultImageSize(originalSize, maxSize, cellImage.SizeMode);
                        if (m_ImageCache[identifier].CachedSize == cachedSize)
                            return (Bitmap) m_ImageCache[identifier].Image.Clone();
                    }
                if (cellImage.IsBinaryRef)
                {
                    Image embeddedImage = GetEmbeddedImage(cellImage.BinaryRefName);
                    if (embeddedImage == null)
                        return GetErrorImage(maxSize);
                    return ResizeImage(cellImage, embeddedImage, maxSize, cellImage.SizeMode);
                }
                // The loaded file image is disposed right after resizing, because ResizeImage has
                // already drawn it into a new bitmap.
                if (File.Exists(cellImage.FileName))
                    using (Image orgImage = Image.FromFile(cellImage.FileName))
                        return ResizeImage(cellImage, orgImage, maxSize, cellImage.SizeMode);
                return GetErrorImage(maxSize);
            }
            catch (Exception)
            {
            }
            return null;
        } 
        /// <summary>
        /// Returns true when the cell already is, or has just become, an embedded reference. A file
        /// that is already embedded is reused by comparing its path with each entry's
        /// FileReference, so the same file is stored only once.
        /// </summary>
        public bool ChangeToEmbeddedImage(CellImage cellImage)
        {
            try
            { 
                if (cellImage == null)
                    return false;
                if (cellImage.IsBinaryRef)
                    return true;
                if (string.IsNullOrEmpty(cellImage.FileName)) 
                    return false; 
                foreach (KeyValuePair<string, EmbeddedImageEntry> item in m_EmbeddedImages)
                    if (string.Equals(cellImage.FileName, item.Value.FileReference))
                    { 
                        cellImage.BinaryRefName = item.Key;
                        cellImage.IsBinaryRef = true;
                        return true;
                    }
                if (!File.Exists(cellImage.FileName))
                    return false;
                // The key is chosen before the image is stored, and it stays free because nothing
                // is inserted in between.
                string imageKey = CreateEmbeddedImageKey();
                // Size of the source file on disk; the re-encoded versions must beat this
                // baseline.
                long originalFileSize = new FileInfo(cellImage.FileName).Length;
                using (Image originalImage = Image.FromFile(cellImage.FileName))
                {
                    Image downSizedOriginalImage;
                    // Sources wider or taller than 1000 pixels are zoomed to fit 1000x1000,
                    // keeping the aspect ratio; for example, 3000x1500 becomes 1000x500. This
                    // resize also stores a cache entry under the cell's file name.
                    if (originalImage.Size.Width > m_MaximumSizeForEmbeddedImages.Width ||
                        originalImage.Size.Height > m_MaximumSizeForEmbeddedImages.Height)
                        downSizedOriginalImage = ResizeImage(cellImage, originalImage, m_MaximumSizeForEmbeddedImages, 
                                                         ImageSizeMode.Zoom); 
                    else 
                        downSizedOriginalImage = (Image)originalImage.Clone(); 
                    // Both encodings come from the same possibly shrunk image. A failed encoding
                    // yields a null path, which SelectSmallestImage then skips.
                    long jpegSize;
                    string jpegFilePath = SaveToTempFile(downSizedOriginalImage, ImageFormat.Jpeg, out jpegSize);
                    long pngSize; 
                    string pngFilePath = SaveToTempFile(downSizedOriginalImage, ImageFormat.Png, out pngSize); 
                    downSizedOriginalImage.Dispose();
                    downSizedOriginalImage = null; 
                    Image smallerEncodedImage = SelectSmallestImage(
                        originalImage, // the original image
                        originalFileSize, // the original (uncompressed) file-size

                        jpegFilePath, // the jpeg encoded file-path
                        jpegSize, // the jpeg compressed file-size

                        pngFilePath, // the png encoded file-path
                        pngSize); // the png compressed file-size

                    // The entry remembers the source path, so later calls for the same file find
                    // it instead of embedding it again.
                    InsertEmbeddedImage(smallerEncodedImage, imageKey, cellImage.FileName);
                }
                // The cell is switched to the new key only after the entry has been stored.
                cellImage.BinaryRefName = imageKey;
                cellImage.IsBinaryRef = true;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Encodes at quality 100 to a fresh temp file and reports that file's length; on failure
        /// it returns null with fileSize 0. Because the method is virtual, a subclass can change
        /// how the trial encodings are written.
        /// </summary>
        protected virtual string SaveToTempFile(Image image, ImageFormat imageFormat, out long fileSize)
        {
            fileSize = 0;
            try
            {
                string path = Path.GetTempFileName();

                EncoderParameters eps = new EncoderParameters(1);
                eps.Param[0] = new EncoderParameter(Encoder.Quality, 100L);

                image.Save(path, GetEncoderInfo(imageFormat), eps);
                fileSize = new FileInfo(path).Length;
                return path;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Picks the smallest of the original file and the encodings that succeeded. The original
        /// wins only when it is strictly smaller than every available encoding, and JPEG wins over
        /// PNG only when strictly smaller, so ties go to PNG. For example, original 300 KB, JPEG
        /// 120 KB and PNG 200 KB yields the image loaded from the JPEG file.
        /// </summary>
        private static Image SelectSmallestImage(Image originalImage, long originalFileSize, string jpegFilePath, long jpegFileSize, string pngFilePath, long pngFileSize)
        {
            if (jpegFilePath == null && pngFilePath == null)
                return (Image)originalImage.Clone();
            if (jpegFilePath == null)
            {
                if (originalFileSize < pngFileSize) 
                    return (Image)originalImage.Clone();
                return Image.FromFile(pngFilePath);
            }
            if (pngFilePath == null)
            {
                if (originalFileSize < jpegFileSize) 
                    return (Image)originalImage.Clone();
                return Image.FromFile(jpegFilePath);
            }
            if (originalFileSize < pngFileSize && 
                originalFileSize < jpegFileSize) 
                return (Image) originalImage.Clone(); 
            if (jpegFileSize < pngFileSize) 
                return Image.FromFile(jpegFilePath); 
            return Image.FromFile(pngFilePath); 
        } 
         /// <summary>
         /// Stores the image with an empty file reference, so ChangeToEmbeddedImage never matches
         /// it by path.
         /// </summary>
         public void InsertEmbeddedImage(Image image, string imageKey) 
        { 
            try 
            { 
                if (image == null) 
                    return; 
                if (string.IsNullOrEmpty(imageKey)) 
                    return; 
                InsertEmbeddedImage(image, imageKey, ""); 
            } 
            catch (Exception) 
            { 
            } 
        } 
        /// <summary>
        /// Flips IsBinaryRef back only when the cell's FileName still points at an existing file;
        /// the embedded entry itself stays stored. A cell that already references a file returns
        /// true.
        /// </summary>
        public bool ChangeToFileReferenceImage(CellImage cellImage) 
        {
            try 
            { 
                if (cellImage == null) 
                    return false;
                if (!cellImage.IsBinaryRef)
                    return true; 
                if (string.IsNullOrEmpty(cellImage.FileName)) 
                    return false; 
                if (!File.Exists(cellImage.FileName)) 
                    return false;
                cellImage.IsBinaryRef = false;
                return true;
            } 
            catch (Exception) 
            { 
            } 
            return false;
        }

        /// <summary>
        /// A null identifierList writes every embedded image. Otherwise it writes only the listed
        /// identifiers that are stored, in list order, and skips unknown ones.
        /// </summary>
        public void AppendEmbeddedImages(XmlNode node, string[] identifierList)
        {
            try
            {
                if (identifierList == null)
                { 
                    foreach (KeyValuePair<string, EmbeddedImageEntry> item in m_EmbeddedImages)
                        AppendEmbeddedImage(node, item.Key, item.Value);
                    return; 
                } 
                foreach (string ident in identifierList)
                    if (m_EmbeddedImages.ContainsKey(ident))
                        AppendEmbeddedImage(node, ident, m_EmbeddedImages[ident]); 
            }
            catch (Exception) 
            {
            }
        }

        /// <summary>
        /// Streaming counterpart of the XmlNode overload, with the same selection rules.
        /// </summary>
        public void AppendEmbeddedImages(XmlWriter writer, string[] identifierList)
        {
            try
            {
                if (identifierList == null)
                {
                    foreach (KeyValuePair<string, EmbeddedImageEntry> item in m_EmbeddedImages)
                        AppendEmbeddedImage(writer, item.Key, item.Value);
                    return;
                }
                foreach (string ident in identifierList)
                    if (m_EmbeddedImages.ContainsKey(ident))
                        AppendEmbeddedImage(writer, ident, m_EmbeddedImages[ident]);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the child elements named "binary" under node. Idents already stored keep their
        /// current image, and entries whose base64 cannot be decoded are dropped, because a null
        /// image is never inserted. Returns true once the loop finishes, even if some entries were
        /// skipped.
        /// </summary>
        public bool LoadEmbeddedImages(XmlNode node)
        {
            try
            {
                if (node == null)
                    return false;
                if (node.OwnerDocument == null)
                    return false;
                string xpath = XmlIdentifiers.Binary;
                XmlNodeList nodes = node.SelectNodes(xpath);
                foreach (XmlNode nestedNode in nodes)
                {
                    string ident = FTXMLHelper.GetAttribute(nestedNode, XmlIdentifiers.Ident); 
                    if (!m_EmbeddedImages.ContainsKey(ident)) 
                    { 
                        string content = nestedNode.InnerXml; 
                        Image image = ImageFromBase64String(content); 
                        InsertEmbeddedImage(image, ident, ""); 
                    }
                } 
                return true;
            }
            catch (Exception) 
            {
            } 
            return false; 
        } 
  
        /// <summary>
        /// Disposes every embedded and cached image before emptying both dictionaries. Images
        /// already returned by GetImage are clones, so this does not affect them.
        /// </summary>
        public void Clear()
        {
            try
            {
                foreach (EmbeddedImageEntry item in m_EmbeddedImages.Values)
                    item.Dispose();
                m_EmbeddedImages.Clear();
                foreach (CachedImageEntry item in m_ImageCache.Values)
                    item.Dispose();
                m_ImageCache.Clear();
            } 
            catch (Exception) 
            {
            }
        }

        /// <summary>
        /// Looks the identifier up first among embedded keys, then among cache keys (binary ref
        /// names or file names). An unknown identifier, or an empty source size, gives an empty
        /// Size.
        /// </summary>
        public Size CalculateEffectiveImageSize(string imageIdentifier, Size maxSize, ImageSizeMode sizeMode)
        {
            try 
            { 
                if (!string.IsNullOrEmpty(imageIdentifier))
                {
                    Size originalSize = Size.Empty; 
                    if (m_EmbeddedImages.ContainsKey(imageIdentifier)) 
                        originalSize = m_EmbeddedImages[imageIdentifier].Image.Size;
                    else if (m_ImageCache.ContainsKey(imageIdentifier)) 
                        originalSize = m_ImageCache[imageIdentifier].OriginalSize;
                    if (!originalSize.IsEmpty) 
                        return CalculateResultImageSize(originalSize, maxSize, sizeMode); 
                }
            } 
            catch (Exception)
            {
            }
            return new Size(); 
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Returns the stored instance, not a clone; its callers either clone it or resize it into
        /// a new bitmap.
        /// </summary>
        private Image GetEmbeddedImage(string internalIdentifierForEmbeddedImages) 
        { 
            try 
            { 
                if (m_EmbeddedImages.ContainsKey(internalIdentifierForEmbeddedImages)) 
                    return m_EmbeddedImages[internalIdentifierForEmbeddedImages].Image; 
            } 
            catch (Exception) 
            {
            }
            return null;
        }

        /// <summary>
        /// Stores or replaces the entry under imageKey; null images and empty keys are ignored.
        /// </summary>
        private void InsertEmbeddedImage(Image image, string imageKey, string oldFileReference)
        {
            try 
            { 
                if (image == null)
                    return; 
                if (string.IsNullOrEmpty(imageKey))
                    return; 
                m_EmbeddedImages[imageKey] = new EmbeddedImageEntry() 
                                                { 
                                                    Image = image, 
                                                    FileReference = oldFileReference 
                                                }; 
            } 
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends a binary element carrying ident and size attributes, with the base64 image as
        /// its text. The size is the encoded byte count, not the base64 length.
        /// </summary>
        private void AppendEmbeddedImage(XmlNode node, string imageKey, EmbeddedImageEntry embeddedImageEntry) 
        { 
            try 
            {
                if (node == null)
                    return;
                if (node.OwnerDocument == null) 
                    return; 
                long imageSize;
                string base64String = ImageToBase64String(embeddedImageEntry.Image, out imageSize);
                XmlElement xmlImageElement = node.OwnerDocument.CreateElement(XmlIdentifiers.Binary); 
                xmlImageElement.SetAttributeNode(FTXMLHelper.CreateAttribute( 
                    xmlImageElement.OwnerDocument, XmlIdentifiers.Ident, imageKey));
                xmlImageElement.SetAttributeNode(FTXMLHelper.CreateAttribute(  
                    xmlImageElement.OwnerDocument, XmlIdentifiers.Size, (double)imageSize));
                xmlImageElement.AppendChild(node.OwnerDocument.CreateTextNode(base64String)); 
                node.AppendChild(xmlImageElement);
            } 
            catch (Exception) 
            { 
            } 
        }

        /// <summary>
        /// Writes the same element shape as the XmlNode overload, but streams the bytes as base64
        /// chunks instead of building one string.
        /// </summary>
        private void AppendEmbeddedImage(XmlWriter writer, string imageKey, EmbeddedImageEntry embeddedImageEntry)
        {
            try
            {
                if (embeddedImageEntry.Image == null)
                    return;
                writer.WriteStartElement(XmlIdentifiers.Binary);
                using (MemoryStream memory = new MemoryStream())
                {
                    try
                    {
                        SaveImageToStream(embeddedImageEntry.Image, memory);
                    }
                    catch (Exception)
                    {
                        // The image is written as PNG when its own format cannot be encoded.
                        memory.SetLength(0);
                        embeddedImageEntry.Image.Save(memory, ImageFormat.Png);
                    }
                    writer.WriteAttributeString(XmlIdentifiers.Ident, imageKey);
                    writer.WriteAttributeString(XmlIdentifiers.Size, memory.Length.ToString());
                    // Rewinds the stream, because saving left the position at the end.
                    memory.Position = 0;
                    int len = 1000;
                    byte[] buffer = new byte[len];
                    int red = 0;
                    BinaryReader reader = new BinaryReader(memory);
                    // Keeps reading while a full 1000-byte chunk comes back. For example, 2500
                    // bytes are written as 1000, 1000 and 500, while exactly 2000 bytes end with
                    // an empty read.
                    do
                    {
                        red = reader.Read(buffer, 0, len);
                        writer.WriteBase64(buffer, 0, red);
                    } while (len <= red);
                }
                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds the embedded key for a file path, or embeds the file under a new key when the file
        /// exists, and returns null otherwise. Unlike ChangeToEmbeddedImage, it stores the file as
        /// loaded, without resizing or re-encoding.
        /// </summary>
        private string GetEmbeddedImageKey(string fileReference) 
        { 
            try 
            { 
                foreach (KeyValuePair<string, EmbeddedImageEntry> item in m_EmbeddedImages) 
                    if (string.Equals(fileReference, item.Value.FileReference)) 
                        return item.Key; 
                if (File.Exists(fileReference)) 
                { 
                    string imageKey = CreateEmbeddedImageKey();
                    Image image = Image.FromFile(fileReference);
                    InsertEmbeddedImage(image, imageKey, fileReference); 
                    return imageKey; 
                } 
            } 
            catch (Exception) 
            { 
            } 
            return null; 
        } 
         
        /// <summary>
        /// Scales the original into a new bitmap and caches it under the cell's identifier,
        /// disposing any earlier cache entry with that key. It returns a clone, so the cache keeps
        /// its own copy.
        /// </summary>
        private Image ResizeImage(CellImage cellImage, Image originalImage, Size maxSize, 
                              ImageSizeMode sizeMode)
        { 
            Size originalSize = originalImage.Size; 
            Size resultSize = CalculateResultImageSize(originalSize, maxSize, sizeMode); 
            Bitmap resizedImage = new Bitmap(originalImage, resultSize); 
            string identifier = GetCacheIdentifier(cellImage);
            if (!string.IsNullOrEmpty(identifier)) 
            { 
                if (m_ImageCache.ContainsKey(identifier))
                    m_ImageCache[identifier].Dispose();
                m_ImageCache[identifier] = 
                    new CachedImageEntry() 
                    { 
                        OriginalSize = originalSize, 
                        CachedSize = resultSize, 
                        Image= resizedImage
                    }; 
            } 
            return (Bitmap)resizedImage.Clone();
        } 
 
        private string GetCacheIdentifier(CellImage cellImage) 
        { 
            if (cellImage.IsBinaryRef) 
                return cellImage.BinaryRefName; 
            return cellImage.FileName; 
        } 
  
        /// <summary>
        /// Tries "bin1" through "bin1000" and returns the first key not yet stored; the exists flag
        /// is true when the key is free. If all 1000 are taken, a random file name serves as the
        /// key.
        /// </summary>
        private string CreateEmbeddedImageKey() 
        { 
            const int largestImageKey = 1000; 
            int i = 0; 
            bool exists = true; 
            string key; 
            do 
            { 
                key = string.Concat("bin", (i = i + 1)); 
                exists = !m_EmbeddedImages.ContainsKey(key); 
            } while (!exists && i < largestImageKey); 
            if (exists)
                return key; 
            return Path.GetRandomFileName(); 
        } 

        /// <summary>
        /// Only Zoom changes the size: both sides scale by the smaller of the two ratios, keeping
        /// the aspect ratio, and each side is truncated but kept at least 1 pixel. Every other mode
        /// returns maxSize unchanged. For example, 400x100 into 200x200 gives ratios 0.5 and 2, so
        /// the minimum 0.5 yields 200x50.
        /// </summary>
        private Size CalculateResultImageSize(Size originalImageSize, 
                                              Size maxSize, ImageSizeMode sizeMode)
        { 
            Size resultSize = maxSize;
            try
            {
                if (sizeMode == ImageSizeMode.Zoom) 
                { 
                    double heightRatio = (double)maxSize.Height / 
                                         (double)originalImageSize.Height; 
                    double widthRatio = (double)maxSize.Width / 
                                        (double)originalImageSize.Width; 
                    double minRatio = Math.Min(heightRatio, widthRatio);
                    resultSize.Width = (int)(originalImageSize.Width * minRatio);
                    if (resultSize.Width < 1)
                        resultSize.Width = 1; 
                    resultSize.Height = (int)(originalImageSize.Height * minRatio); 
                    if (resultSize.Height < 1)
                        resultSize.Height = 1;
                }
            } 
            catch (Exception) 
            {
            } 
            return resultSize; 
        }

        /// <summary>
        /// Draws a red frame with both diagonals on a bitmap of the requested size. The -1 keeps
        /// the lines inside the bitmap; for example, a 100x50 bitmap gets lines that end at
        /// (99,49).
        /// </summary>
        private Image GetErrorImage(SizeF size)
        {
            try
            {
                Bitmap bitmap = new Bitmap((int) size.Width, (int) size.Height);
                using (Graphics g = Graphics.FromImage(bitmap)) 
                {
                    using (Pen pen = new Pen(Color.Red))
                    {
                        g.DrawLine(pen, 0, 0, size.Width - 1, size.Height - 1);
                        g.DrawLine(pen, size.Width - 1, 0, 0, size.Height - 1);
                        g.DrawRectangle(pen, 0, 0, size.Width - 1, size.Height - 1);
                    }
                }
                return bitmap;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the base64 text of the encoded image along with its byte count; if every attempt
        /// fails it gives "" with size 0.
        /// </summary>
        private static string ImageToBase64String(Image image, out long fileSize)
        {
            fileSize = 0;
            if (image == null)
                return "";
            try
            {
                using (MemoryStream memory = new MemoryStream())
                {
                    SaveImageToStream(image, memory); 
                    fileSize = memory.Length; 
                    string sResult = Convert.ToBase64String(memory.ToArray());
                    return sResult;
                }
            }
            catch (Exception)
            {
                try
                {
                    // The image is written as PNG when its own format cannot be encoded.
                    using (MemoryStream memory = new MemoryStream())
                    {
                        image.Save(memory, ImageFormat.Png);
                        fileSize = memory.Length;
                        return Convert.ToBase64String(memory.ToArray());
                    }
                }
                catch (Exception)
                {
                }
            }
            return "";
        }

        /// <summary>
        /// In-memory bitmaps, BMP and TIFF sources are re-encoded as JPEG at quality 100; any other
        /// image is saved in the format it was loaded in.
        /// </summary>
        private static void SaveImageToStream(Image image, MemoryStream memory)
        {
            if (ImageFormat.MemoryBmp.Equals(image.RawFormat) || 
                ImageFormat.Bmp.Equals(image.RawFormat) || 
                ImageFormat.Tiff.Equals(image.RawFormat) )
            { 
                EncoderParameters eps = new EncoderParameters(1);
                eps.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                image.Save(memory, GetEncoderInfo(ImageFormat.Jpeg), eps); 
                return; 
            } 
            image.Save(memory, image.RawFormat); 
        }

        /// <summary>
        /// Returns the codec whose FormatID matches the format's Guid, or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(ImageFormat format)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo ici in encoders)
                if (ici.FormatID == format.Guid)
                    return ici;
            return null;
        }

        /// <summary>
        /// The stream is left open because the returned image keeps reading from it. Invalid base64
        /// or invalid image data gives null.
        /// </summary>
        private static Image ImageFromBase64String(string base64String)
        {
            try
            {
                if (string.IsNullOrEmpty(base64String))
                    return null;
                byte[] content = Convert.FromBase64String(base64String);
                MemoryStream memory = new MemoryStream(content); 
                return Image.FromStream(memory); 
            }
            catch (Exception) 
            {
            }
            return null;
        }

        #endregion

        #region fields

        /// <summary>
        /// ChangeToEmbeddedImage shrinks any image larger than this in either direction before
        /// storing it.
        /// </summary>
        private readonly Size m_MaximumSizeForEmbeddedImages = new Size(1000, 1000);  

        /// <summary>
        /// Owns its images; keys are either generated names or idents read from XML.
        /// </summary>
        private readonly Dictionary<string, EmbeddedImageEntry> m_EmbeddedImages = 
            new Dictionary<string, EmbeddedImageEntry>(); 
 
        /// <summary>
        /// Resized bitmaps keyed by binary ref name or file name. Each key holds one size at a
        /// time, so a request for another size replaces the entry.
        /// </summary>
        private readonly Dictionary<string, CachedImageEntry> m_ImageCache = 
            new Dictionary<string, CachedImageEntry>();
 
        #endregion

        /// <summary>
        /// Dispose sets the image to null, so a second call does nothing.
        /// </summary>
        private class EmbeddedImageEntry : IDisposable 
        { 
            public string FileReference { get; set; } 
            public Image Image { get; set; } 
 
            #region IDisposable Members 
  
            public void Dispose()
            {
                if (Image != null)
                {
                    Image.Dispose();
                    Image = null;
                } 
            }

            #endregion
        }

        /// <summary>
        /// OriginalSize is used to recompute the target size for a new request, and CachedSize is
        /// what GetImage compares that result against.
        /// </summary>
        private class CachedImageEntry : IDisposable
        {
            public Size OriginalSize { get; set; } 
            public Size CachedSize { get; set; }
            public Bitmap Image { get; set; }
            #region IDisposable Members 
  
            public void Dispose() 
            { 
                if (Image != null) 
                { 
                    Image.Dispose(); 
                    Image = null; 
                } 
            } 
 
            #endregion
        }

        #region disposing  
        
        private bool m_Disposed; 
 
        /// <summary>
        /// SuppressFinalize keeps the finalizer from running after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs Clear only once; later calls, whether from Dispose or the finalizer, find
        /// m_Disposed set and do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed) 
            { 
                Clear();
                m_Disposed = true;
            }
        }

        ~ImageManager()
        {
            Dispose(false);
        }
        #endregion
    } 
}
