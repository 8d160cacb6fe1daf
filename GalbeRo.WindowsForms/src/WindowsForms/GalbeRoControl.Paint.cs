/*
 * Paints the map each time the control redraws, in layers from bottom to top: background colour,
 * cached tiles, overlay polygons, routes and markers, the shape a draw tool is building, and the
 * helper lines. Tiles are drawn under a translate, rotate and scale transform, reading the tiles
 * dictionary under tileLock because loader threads fill it. Once that transform is restored,
 * everything else is drawn in plain control coordinates from the LocalPoints and LocalPosition
 * values. Tooltips for markers and for the tooltip markers of shapes go through the same
 * IsToolTipShown and DrawToolTip pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GalbeRo.Internals;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// Drawing: tiles, then areas, lines and markers of the overlays (the top overlay last),
    /// tooltips, what a draw tool is drawing, and the helper lines.
    /// </summary>
    public partial class GalbeRoControl
    {
        /// <summary>
        /// Static, so one pen is shared by every instance of the control and is not disposed per
        /// paint.
        /// </summary>
        private static readonly Pen HelperLinePen = new Pen(Color.FromArgb(180, Color.DimGray), 1) { DashStyle = DashStyle.Dash };

        private static readonly Brush ToolTipBackground = new SolidBrush(Color.FromArgb(230, Color.White));

        /// <summary>
        /// The call order is the stacking order, so each later step is drawn over the earlier ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (mapProvider != null)
            {
                DrawTiles(g);
            }
            // Set after DrawTiles, so only vector drawing is anti-aliased and tile images are not.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Runs on every paint, before any overlay, sketch or tooltip reads LocalPoints or
            // LocalPosition.
            PlaceAll();
            DrawOverlays(g);
            DrawSketch(g);
            DrawHelperLines(g);
            base.OnPaint(e);
        }

        private void DrawTiles(Graphics g)
        {
            PureProjection projection = Projection;
            GSize tileSize = projection.TileSize;
            GPoint centre = CenterPixel;
            float scale = (float)RenderScale;
            ImageAttributes attributes = TileAttributes();
            Brush gridText = ShowTileGridLines ? new SolidBrush(GridTextColor.Color) : null;

            // The saved state is restored once the tiles are done, so overlays are not rotated or
            // scaled.
            GraphicsState state = g.Save();
            // Tile corners are taken relative to the centre in whole numbers first: at deep
            // levels the absolute pixels are too large for the float transform.
            g.TranslateTransform(Width / 2f, Height / 2f);
            // The transform puts the centre pixel at the middle of the control, turns by minus
            // bearing and scales by RenderScale.
            g.RotateTransform(-bearing);
            g.ScaleTransform(scale, scale);
            List<(int, long, long)> visible = VisibleTiles();
            // Loader threads add and remove tiles under this same lock, so the dictionary cannot
            // change mid-loop.
            lock (tileLock)
            {
                foreach ((int, long, long) key in visible)
                {
                    GPoint corner = projection.FromTileXYToPixel(new GPoint(key.Item2, key.Item3));
                    // Example with 256-pixel tiles: centre pixel (1000,1000) and tile corner
                    // (768,768) give the rectangle (-232,-232,256,256). At scale 1 that is drawn
                    // 232 pixels up and left of the control's middle.
                    Rectangle r = new Rectangle((int)(corner.X - centre.X), (int)(corner.Y - centre.Y), (int)tileSize.Width, (int)tileSize.Height);
                    Tile tile;
                    // A tile that has not arrived yet has no entry, so the background shows
                    // through there.
                    if (tiles.TryGetValue(key, out tile))
                    {
                        // A tile with no layers means the source had nothing for it, so it gets
                        // EmptyTileColor and optional borders instead.
                        if (tile.Layers.Count == 0)
                        {
                            using (Brush empty = new SolidBrush(EmptyTileColor))
                            {
                                g.FillRectangle(empty, r);
                            }
                            if (EmptyTileBorders != null)
                            {
                                g.DrawRectangle(EmptyTileBorders, r);
                            }
                        }
                        foreach (PureImage layer in tile.Layers)
                        {
                            // The cast holds because ReadTile only adds images that are
                            // DefaultImage with a non-null Img.
                            Image img = ((DefaultImage)layer).Img;
                            if (attributes != null)
                            {
                                g.DrawImage(img, r, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
                            }
                            else
                            {
                                g.DrawImage(img, r);
                            }
                        }
                    }
                    // Borders and the zoom/x/y label are drawn for every visible tile, whether it
                    // has loaded or not.
                    if (gridText != null)
                    {
                        g.DrawRectangle(GridBorders, r);
                        g.DrawString(string.Format("{0}/{1}/{2}", key.Item1, key.Item2, key.Item3), Font, gridText, r.X + 5, r.Y + 5);
                    }
                }
            }
            g.Restore(state);
            if (gridText != null)
            {
                gridText.Dispose();
            }
            if (attributes != null)
            {
                attributes.Dispose();
            }
        }

        /// <summary>
        /// The colour change GrayScaleMode and NegativeMode ask for; null for none. The matrix
        /// works on the row [r g b a 1]: grey gives each channel the luminance, negative turns
        /// c into 1 - c.
        /// </summary>
        private ImageAttributes TileAttributes()
        {
            if (!GrayScaleMode && !NegativeMode)
            {
                return null;
            }
            float[][] m =
            {
                new float[] { 1, 0, 0, 0, 0 },
                new float[] { 0, 1, 0, 0, 0 },
                new float[] { 0, 0, 1, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 },
            };
            // Example: white (1,1,1) becomes 0.299+0.587+0.114 = 1 in each channel, and pure red
            // becomes 0.299.
            if (GrayScaleMode)
            {
                m[0] = new float[] { 0.299f, 0.299f, 0.299f, 0, 0 };
                m[1] = new float[] { 0.587f, 0.587f, 0.587f, 0, 0 };
                m[2] = new float[] { 0.114f, 0.114f, 0.114f, 0, 0 };
            }
            // Negating the colour block and adding 1 through the last row gives 1 - c. With grey
            // also on, red ends at 1 - 0.299 = 0.701; with negative alone, red becomes (0,1,1).
            if (NegativeMode)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        m[i][j] = -m[i][j];
                    }
                }
                // The alpha column of the translation row stays 0, so transparency is left
                // unchanged.
                m[4] = new float[] { 1, 1, 1, 0, 1 };
            }
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(new ColorMatrix(m));
            return attributes;
        }

        private void DrawOverlays(Graphics g)
        {
            // Bottom overlay first, so the top one is drawn over the others.
            List<GalbeRoOverlay> overlays = OverlaysTopDown();
            overlays.Reverse();
            // Hidden overlays are removed after the reverse, so the remaining order is still
            // bottom to top.
            overlays.RemoveAll(o => !o.IsVisibile);

            // Each kind is drawn across all overlays before the next kind, so a route in a low
            // overlay still lies over a polygon in the top one.
            if (PolygonsEnabled)
            {
                foreach (GalbeRoOverlay overlay in overlays)
                {
                    foreach (GalbeRoPolygon polygon in overlay.Polygons)
                    {
                        DrawPolygon(g, polygon);
                    }
                }
            }
            if (RoutesEnabled)
            {
                foreach (GalbeRoOverlay overlay in overlays)
                {
                    foreach (GalbeRoRoute route in overlay.Routes)
                    {
                        if (route.LocalPoints.Count > 1 && route.Stroke != null)
                        {
                            g.DrawLines(route.Stroke, route.LocalPoints.ToArray());
                        }
                        // Route tooltips are drawn together with their route, so markers drawn
                        // later can cover them.
                        DrawShapeToolTip(g, route.ToolTipMarker);
                    }
                }
            }
            if (MarkersEnabled)
            {
                foreach (GalbeRoOverlay overlay in overlays)
                {
                    foreach (GalbeRoMarker marker in overlay.Markers)
                    {
                        marker.OnRender(g);
                    }
                }
                // A second pass, so each shown marker tooltip lies over every marker, not just the
                // ones drawn before it.
                foreach (GalbeRoOverlay overlay in overlays)
                {
                    foreach (GalbeRoMarker marker in overlay.Markers)
                    {
                        if (IsToolTipShown(marker))
                        {
                            DrawToolTip(g, marker);
                        }
                    }
                }
            }
        }

        private void DrawPolygon(Graphics g, GalbeRoPolygon polygon)
        {
            // Fewer than three points cannot be filled or outlined, but the tooltip marker below
            // is still drawn.
            if (polygon.LocalPoints.Count > 2)
            {
                Point[] points = polygon.LocalPoints.ToArray();
                if (polygon.Fill != null)
                {
                    g.FillPolygon(polygon.Fill, points);
                }
                if (polygon.Stroke != null)
                {
                    g.DrawPolygon(polygon.Stroke, points);
                }
                if (!string.IsNullOrEmpty(polygon.Title))
                {
                    // The title is centred in the bounding box of the points. Example: (0,0),
                    // (10,0) and (0,20) give the box (0,0,10,20), centred at (5,10).
                    int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
                    foreach (Point p in points)
                    {
                        left = Math.Min(left, p.X);
                        top = Math.Min(top, p.Y);
                        right = Math.Max(right, p.X);
                        bottom = Math.Max(bottom, p.Y);
                    }
                    using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    {
                        g.DrawString(polygon.Title, polygon.TitleFont ?? Font, polygon.TitleColor ?? Brushes.Black, new RectangleF(left, top, right - left, bottom - top), format);
                    }
                }
            }
            DrawShapeToolTip(g, polygon.ToolTipMarker);
        }

        /// <summary>
        /// Draws a shape's tooltip marker, and its text when shown.
        /// </summary>
        private void DrawShapeToolTip(Graphics g, GalbeRoMarker marker)
        {
            if (marker == null)
            {
                return;
            }
            marker.OnRender(g);
            if (IsToolTipShown(marker))
            {
                DrawToolTip(g, marker);
            }
        }

        private static bool IsToolTipShown(GalbeRoMarker marker)
        {
            if (string.IsNullOrEmpty(marker.ToolTipText))
            {
                return false;
            }
            switch (marker.ToolTipMode)
            {
                case MarkerTooltipMode.Always:
                    return true;
                case MarkerTooltipMode.OnMouseOver:
                case MarkerTooltipMode.OnDemand:
                    // OnDemand is treated like OnMouseOver here, so both show only while the mouse
                    // is over the marker.
                    return marker.IsMouseOver;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The tooltip text in a box up and to the right of the marker's point.
        /// </summary>
        private void DrawToolTip(Graphics g, GalbeRoMarker marker)
        {
            // Trailing line breaks are trimmed so they do not make the measured box taller.
            string text = marker.ToolTipText.TrimEnd('\r', '\n');
            SizeF size = g.MeasureString(text, Font);
            // The box starts 10 pixels right of the point and its bottom edge sits 10 pixels above
            // it. Example: point (100,100) and text 50×14 give the box (110,70,58,20).
            Rectangle box = new Rectangle(marker.LocalPosition.X + 10, marker.LocalPosition.Y - (int)size.Height - 16, (int)size.Width + 8, (int)size.Height + 6);
            g.FillRectangle(ToolTipBackground, box);
            g.DrawRectangle(Pens.Gray, box);
            g.DrawString(text, Font, Brushes.Navy, box.X + 4, box.Y + 3);
        }

        /// <summary>
        /// What a draw tool has drawn so far, up to the mouse.
        /// </summary>
        private void DrawSketch(Graphics g)
        {
            switch (drawTool)
            {
                case DrawTool.Rectangle:
                    if (rectangleStart.HasValue)
                    {
                        Point a = rectangleStart.Value;
                        // Normalised, so dragging up or left from the start still gives a positive
                        // width and height.
                        Rectangle r = Rectangle.FromLTRB(Math.Min(a.X, mousePoint.X), Math.Min(a.Y, mousePoint.Y), Math.Max(a.X, mousePoint.X), Math.Max(a.Y, mousePoint.Y));
                        using (Brush fill = new SolidBrush(SelectedAreaFillColor))
                        {
                            g.FillRectangle(fill, r);
                        }
                        g.DrawRectangle(DefaultRectangleStroke ?? Pens.Blue, r);
                    }
                    break;
                case DrawTool.Polygon:
                case DrawTool.Route:
                    if (sketch.Count == 0)
                    {
                        break;
                    }
                    List<Point> points = new List<Point>();
                    foreach (PointLatLng p in sketch)
                    {
                        points.Add(FromLatLngToLocal(p));
                    }
                    // The mouse point is added as a temporary last vertex, so the shape follows
                    // the cursor.
                    points.Add(mousePoint);
                    if (drawTool == DrawTool.Polygon)
                    {
                        // With one sketched point there are only two points, so nothing is filled
                        // and DrawPolygon draws a single segment.
                        if (points.Count > 2 && DefaultPolygonFill != null)
                        {
                            g.FillPolygon(DefaultPolygonFill, points.ToArray());
                        }
                        g.DrawPolygon(DefaultPolygonStroke ?? Pens.Blue, points.ToArray());
                    }
                    else
                    {
                        // At least two points are guaranteed here, because an empty sketch broke
                        // out above.
                        g.DrawLines(DefaultRouteStroke ?? Pens.Blue, points.ToArray());
                        if (ShowDynamicRouteDistance)
                        {
                            // The distance covers the sketched points plus the mouse position
                            // turned back into latitude and longitude, formatted to three
                            // decimals.
                            List<PointLatLng> line = new List<PointLatLng>(sketch);
                            line.Add(FromLocalToLatLng(mousePoint.X, mousePoint.Y));
                            string text = string.Format("{0:0.000} km", new MapRoute(line, null).Distance);
                            g.DrawString(text, Font, Brushes.Black, mousePoint.X + 12, mousePoint.Y + 12);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Whether helper lines go through the mouse now: always, or while Shift is held.
        /// </summary>
        private bool HelperLinesShown()
        {
            bool show = HelperLineOption == HelperLineOptions.ShowAlways
                || (HelperLineOption == HelperLineOptions.ShowOnModifierKey && (ModifierKeys & Keys.Shift) != 0);
            // Helper lines are hidden while the mouse is outside the control, even when set to
            // show always.
            return show && mouseInside;
        }

        private void DrawHelperLines(Graphics g)
        {
            if (HelperLinesShown())
            {
                g.DrawLine(HelperLinePen, mousePoint.X, 0, mousePoint.X, Height);
                g.DrawLine(HelperLinePen, 0, mousePoint.Y, Width, mousePoint.Y);
            }
        }
    }
}
