/*
 * Draws a bitmap at the marker's position, with the image and its placement chosen by Style.
 * OnDeserialization loads the bitmap through GetIcon, using ToolTipText as the name. GetIcon
 * serves copies from a shared resource table or from a static cache that is filled on first load
 * from disk. With Style Standart, OnRender does not draw that bitmap and instead picks a built-in
 * resource image by the file name in ToolTipText; the other styles align the loaded bitmap
 * relative to LocalPosition. Only the base data and Style are serialized, so the bitmap is rebuilt
 * after each deserialization.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GalbeRo.WindowsForms.Markers
{
    /// <summary>
    /// "Bitmap On Map" marker formular
    /// </summary>
    [Serializable]
    public class GalbeRoMarkerCustom : GalbeRoMarker, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Cache of bitmaps loaded from disk, keyed by the exact name passed to GetIcon and shared
        /// by all instances; this class only adds entries, and callers receive clones, never the
        /// cached objects.
        /// </summary>
        static readonly Dictionary<string, Bitmap> Icons = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Bitmap owned by this marker, set in OnDeserialization and disposed in Dispose; OnRender
        /// draws nothing while it is null.
        /// </summary>
        Bitmap sendmessage;

        /// <summary>
        /// загружает изображние с диска
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Bitmap GetIcon(string name)
        {
            // Try to get from dictionary first
            lock (GalbeRoResource.img)
            {
                // The resource table is checked first, under a lock on that table, so a name found
                // there is neither looked up in Icons nor read from disk.
                Bitmap ret;
                if (GalbeRoResource.img.TryGetValue(name, out ret))
                    return (Bitmap)ret.Clone();// return cloned clone from RES
            }

            // On a miss, the lock on the resource table is released before Icons is locked, so the
            // two locks are never held at the same time.
            Bitmap icon;

            lock (Icons)
            {
                // Try to get from dictionary first (1)
                if (Icons.TryGetValue(name, out icon))
                    return (Bitmap)icon.Clone();

                // now try to load it from file
                icon = (Bitmap)Bitmap.FromFile(name);
                // The first loaded bitmap stays in the cache as the master copy, and a clone is
                // returned so the caller can dispose its copy without affecting the cached one. If
                // FromFile throws, nothing is added and the exception reaches the caller.
                Icons.Add(name, icon);
                return (Bitmap)icon.Clone();
            }
        }

        /// <summary>
        /// Draw icon
        /// </summary>
        /// <param name="g"></param>
        public override void OnRender(Graphics g)
        {
            base.OnRender(g);
            // Drawing requires sendmessage to be loaded, even in the Standart case, which does not
            // draw it.
            if (sendmessage != null)
            {
                switch (Style)
                {
                    case GalbeRoMarkerCustomType.Standart:
                    {
                        // Takes the text between the last '/' and the last '.' of ToolTipText and
                        // lower-cases it; for "icons/Lobby.png" the start is 6 and the length is
                        // 11 - 5 - 1 = 5, giving "lobby". A name with no '/' starts at index 0.
                        string iconName = this.ToolTipText.Substring(this.ToolTipText.LastIndexOf(@"/")+1, this.ToolTipText.LastIndexOf(@".") - this.ToolTipText.LastIndexOf(@"/")-1).ToLower();

                        // Each case moves LocalPosition up and left by 32 pixels, draws a resource
                        // image with its top-left corner there, and then moves LocalPosition back.
                        switch (iconName)
                        {
                            case "lobby":
                            {
                                // Only this branch and the default one wrap DrawImage in a try
                                // block that swallows any exception, so a failed draw does not
                                // propagate out of OnRender.
                                try
                                {
                                    LocalPosition.X -= 32;
                                    LocalPosition.Y -= 32;
                                    g.DrawImage(GalbeRoResource.iLobby, LocalPosition);
                                    LocalPosition.X += 32;
                                    LocalPosition.Y += 32;
                                }
                                catch
                                {}
                                break;
                            }
                            case "cnpro":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iCnpro, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "visai":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iVisai, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "nort_photon":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iNort_photon, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "redcube":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iRedcube, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "ecotel":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iEcotel, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "gasstation":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iGasstation, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "globuscom":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iGlobuscom, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "eurotransstroi":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iEurotransstroi, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "euroazstroy":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iEuroazstroy, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "azrastroy":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iAzrastroy, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            case "vera":
                            {
                                LocalPosition.X -= 32;
                                LocalPosition.Y -= 32;
                                g.DrawImage(GalbeRoResource.iVera, LocalPosition);
                                LocalPosition.X += 32;
                                LocalPosition.Y += 32;
                                break;
                            }
                            // Names that match no case fall back to the iPosition resource image,
                            // with the same 32-pixel shift and swallowed exceptions as the lobby
                            // branch.
                            default:
                            {
                                try
                                {
                                    LocalPosition.X -= 32;
                                    LocalPosition.Y -= 32;
                                    g.DrawImage(GalbeRoResource.iPosition, LocalPosition);
                                    LocalPosition.X += 32;
                                    LocalPosition.Y += 32;
                                }
                                catch
                                {}
                                break;
                            }
                            
                        }
                        break;
                    }
                    case GalbeRoMarkerCustomType.CentreBottom:
                    {
                        // CentreBottom centres the image horizontally over the point and hangs it
                        // below the point; for a 24 by 32 bitmap at (100, 50), the top-left corner
                        // is (88, 50).
                        LocalPosition.X -= sendmessage.Width/2;
                        g.DrawImage(sendmessage, LocalPosition);
                        LocalPosition.X += sendmessage.Width/2;
                        break;
                    }
                    case GalbeRoMarkerCustomType.CentreTop:
                    {
                        // CentreTop places the image above the point with its bottom edge on the
                        // point; a 24 by 32 bitmap at (100, 50) is drawn from (88, 18).
                        LocalPosition.X -= sendmessage.Width/2;
                        LocalPosition.Y -= sendmessage.Height;
                        g.DrawImage(sendmessage, LocalPosition);
                        LocalPosition.X += sendmessage.Width/2;
                        LocalPosition.Y += sendmessage.Height;
                        break;
                    }
                    case GalbeRoMarkerCustomType.CentreCenter:
                    {
                        // CentreCenter centres the image on the point in both axes; integer
                        // division drops the half pixel for odd sizes, so a bitmap 25 pixels wide
                        // is shifted by 12.
                        LocalPosition.X -= sendmessage.Width/2;
                        LocalPosition.Y -= sendmessage.Height/2;
                        g.DrawImage(sendmessage, LocalPosition);
                        LocalPosition.X += sendmessage.Width/2;
                        LocalPosition.Y += sendmessage.Height/2;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing GDI handles
        /// </summary>
        public override void Dispose()
        {
            // Only this marker's own bitmap is disposed; cached and resource bitmaps stay alive
            // because GetIcon hands out clones.
            if (sendmessage != null)
            {
                sendmessage.Dispose();
                sendmessage = null;
            }
            base.Dispose();
        }

        #region ISerializable Members

        /// <summary>
        /// icon alignment
        /// </summary>
        public GalbeRoMarkerCustomType Style = GalbeRoMarkerCustomType.Standart;

        /// <summary>
        /// Writes the base marker data and then Style; the bitmap itself is not written and is
        /// rebuilt in OnDeserialization.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.SetObjectData(info, context);
            info.AddValue("Style", Style);
        }

        #endregion ISerializable Members

        #region IDeserializationCallback Members

        public void OnDeserialization(object sender)
        {
            // Runs after the object graph has been deserialized and uses ToolTipText as the icon
            // name; GetIcon throws if the name is neither in the resource table nor a readable
            // image file.
            sendmessage = GetIcon(ToolTipText);
        }

        #endregion IDeserializationCallback Members
    }
}
