/*
 * Unit tests of the galneVex drawing objects and geometry helpers. Each object test builds a shape
 * from fixed points, checks its computed points, then stretches it with sizeChange, moves it or
 * box-selects it with CrossRect and checks again; the geometry tests pin exact results of
 * WebGeometry on simple figures, and the last test sends objects through a JSON round trip. Point
 * checks go through Near, which accepts half a unit of error.
 */
using System.Drawing;
using System.Runtime.Serialization.Json;
using galneVex;
using Xunit;

namespace Tests
{
    public class GalneVexTests
    {
        private static T RoundTrip<T>(T obj)
        {
            // Uses the shared RoundTrip helper of ZaldeLioMatrialTests with a JSON serializer
            // built for the static type T.
            return ZaldeLioMatrialTests.RoundTrip(new DataContractJsonSerializer(typeof(T)), obj);
        }

        /// <summary>
        /// Half a unit of tolerance absorbs float rounding, such as 1234.56 or 57.735 stored as
        /// float.
        /// </summary>
        private static void Near(float x, float y, PointF po)
        {
            Assert.InRange(po.X, x - 0.5f, x + 0.5f);
            Assert.InRange(po.Y, y - 0.5f, y + 0.5f);
        }

        [Fact]
        public void DimensionMeasuresHitsAndFollowsDraggedEnd()
        {
            // The expected offsets 300 here, 150 for the vertical dimension and 180 in the JSON
            // test are each 1.5 times the fourth argument times the last one.
            zaldeLioDim dim = new zaldeLioDim(1, new PointF(1000, 500), new PointF(0, 0), 100, true, 2);
            Near(0, 0, dim.myPoints[0]);
            Near(1000, 0, dim.myPoints[1]);
            Near(0, -300, dim.myPoints[2]);
            // The measured length is the horizontal distance 1000, even though the two given
            // points also differ by 500 in Y.
            Assert.Equal(1000, dim.GetValue());
            Assert.Equal("1000", dim.bzText);
            // The first box straddles the line at y -300 between the ends; the second, at y 100 to
            // 200, touches nothing.
            Assert.True(dim.CrossRect(new PointF(400, -350), new PointF(600, -250)));
            Assert.False(dim.CrossRect(new PointF(400, 100), new PointF(600, 200)));

            dim.sizeChange(234.56f, 0, new PointF(500, 0));
            Near(0, 0, dim.myPoints[0]);
            Near(1234.56f, -300, dim.myPoints[3]);
            // After the drag the length is 1234.56 and the text keeps one decimal, giving 1234.6.
            Assert.Equal("1234.6", dim.bzText);

            zaldeLioDim vertical = new zaldeLioDim(2, new PointF(0, 0), new PointF(0, 800), 100, false, 1);
            Near(0, 800, vertical.myPoints[0]);
            Near(-150, 0, vertical.myPoints[3]);
        }

        [Fact]
        public void OpeningStretchesOnlyPointsPastReferenceAndMoves()
        {
            FrameObj frame = new FrameObj(1, new PointF(0, 0), new PointF(1000, 1500), 1);
            // The test expects only the two points right of x 500 to gain 100 in X, while the 50
            // in Y changes no point in this call.
            frame.sizeChange(100, 50, new PointF(500, 0));
            Near(0, 0, frame.myPoints[0]);
            Near(1100, 0, frame.myPoints[1]);
            Near(1100, 1500, frame.myPoints[2]);
            // With the reference at the origin, the 50 in Y lifts the top edge from 1500 to 1550.
            frame.sizeChange(0, 50, new PointF(0, 0));
            Near(0, 0, frame.myPoints[0]);
            Near(0, 1550, frame.myPoints[3]);

            // This box lies wholly inside the opening with no corner in it and no edge crossing
            // it, so it is not a hit.
            Assert.False(frame.CrossRect(new PointF(100, 100), new PointF(200, 200)));
            Assert.True(frame.CrossRect(new PointF(-50, 700), new PointF(50, 800)));
            // This box crosses the bottom edge between x 1050 and 1100, which exists only because
            // the edge was stretched to 1100.
            Assert.True(frame.CrossRect(new PointF(1050, -10), new PointF(1150, 10)));
            frame.Move(10, -20);
            Near(10, -20, frame.myPoints[0]);
            // Move adds the offset to every point: the corner (1100, 1550) becomes (1110, 1530).
            Near(1110, 1530, frame.myPoints[2]);
        }

        [Fact]
        public void PanelsKeepOwnPointsColourAndStretch()
        {
            PointF[] outline = { new PointF(0, 0), new PointF(600, 0), new PointF(300, 400) };
            zaldeLioPolyBlObj poly = new zaldeLioPolyBlObj(3, outline);
            // Changing the caller's array afterwards must not reach the object, so the constructor
            // is expected to keep its own copy of the points.
            outline[0] = new PointF(-99, -99);
            Near(0, 0, poly.myPoints[0]);
            Assert.Equal(System.Drawing.ColorTranslator.ToHtml(Color.Cyan), poly.FillColor);
            // Only the point above the reference height 200 rises by 100: (300, 400) goes to (300,
            // 500) and (600, 0) stays.
            poly.sizeChange(0, 100, new PointF(0, 200));
            Near(300, 500, poly.myPoints[2]);
            Near(600, 0, poly.myPoints[1]);
            // No corner lies in this box, but the edge from (600, 0) to (300, 500) passes it at x
            // 480 for y 200 and x 420 for y 300.
            Assert.True(poly.CrossRect(new PointF(400, 200), new PointF(500, 300)));

            BayObj bay = new BayObj(4, new PointF(0, 0), new PointF(200, 100));
            bay.Move(5, 5);
            Near(205, 105, bay.myPoints[2]);
            // The stored object name differs from the class name, and this assertion pins that
            // exact text.
            Assert.Equal("zaldeLioByObj", bay.objName);
            zaldeLioRailBlObj rail = new zaldeLioRailBlObj(5, bay.myPoints);
            // After the move the rail's first point is (5, 5), which lies inside the box, so the
            // hit comes from a point rather than an edge.
            Assert.True(rail.CrossRect(new PointF(0, 0), new PointF(10, 10)));
        }

        [Fact]
        public void WedgesBuildOutlineFromAnglesAndFollowDrag()
        {
            AngledSpanObj angled = new AngledSpanObj(1, new PointF(0, 0), new PointF(1000, 0), 100, 90, 90);
            Near(0, 100, angled.myPoints[4]);
            Near(1000, 100, angled.myPoints[3]);
            Near(1000, 50, angled.myPoints[2]);
            // Changing an angle only takes effect after upData; then point 4 moves in by 100
            // divided by tan 60°, about 57.7.
            angled.Angle1 = 60;
            angled.upData();
            Near(57.7f, 100, angled.myPoints[4]);
            angled.sizeChange(200, 0, new PointF(500, 0));
            Near(1200, 0, angled.myPoints[1]);
            Near(1200, 100, angled.myPoints[3]);

            TiltedSpanObj tilted = new TiltedSpanObj(2, new PointF(0, 0), new PointF(1000, 0), 100, 90, 90);
            Near(0, 50, tilted.myPoints[4]);
            Near(0, -50, tilted.myPoints[0]);
            Near(1000, 50, tilted.myPoints[3]);
            Near(1000, -50, tilted.myPoints[1]);
            // Dragging with reference y -10 raises point 4 from 50 to 80, and the two boxes then
            // pin which side of the tilted top edge counts as a hit.
            tilted.sizeChange(0, 30, new PointF(0, -10));
            Near(0, 80, tilted.myPoints[4]);
            Assert.True(tilted.CrossRect(new PointF(400, 60), new PointF(500, 70)));
            Assert.False(tilted.CrossRect(new PointF(400, 40), new PointF(500, 60)));

            ExtendedSpanObj extended = new ExtendedSpanObj(3, new PointF(0, 0), new PointF(1000, 0), 100, 90, 90);
            // The extra outline points are expected to follow Move and sizeChange together with
            // myPoints.
            Near(-50, 50, extended.myPointsExt[0]);
            extended.Move(10, 10);
            Near(-40, 60, extended.myPointsExt[0]);
            Near(1010, 60, extended.myPoints[3]);
            extended.sizeChange(100, 0, new PointF(500, 0));
            Near(1110, 60, extended.myPoints[3]);
        }

        [Fact]
        public void PlaneGeometry()
        {
            PointF o = new PointF(0, 0);
            Assert.Equal(5, WebGeometry.Dist(new PointF(3, 4), o));
            // The angle at o between (1, 0) and (0, 1) is a right angle, 90 degrees once converted
            // from radians.
            Assert.Equal(90, WebGeometry.RadToAngle(WebGeometry.Angle(o, new PointF(1, 0), new PointF(0, 1))), 0);
            Near(0, 10, WebGeometry.Rotate(o, System.Math.PI / 2, new PointF(10, 0)));
            LINESEG seg = new LINESEG(o, new PointF(10, 0));
            Near(5, 0, WebGeometry.Perpendicular(new PointF(5, 3), seg));
            PointF np = new PointF();
            // (13, 4) lies past the segment's end, so the nearest point is the end (10, 0), at
            // distance sqrt(9 + 16) = 5.
            Assert.Equal(5, WebGeometry.Ptolinesegdist(new PointF(13, 4), seg, ref np));
            Near(10, 0, np);
            Near(2, 0, WebGeometry.Symmetry(WebGeometry.makeline(o, new PointF(1, 1)), new PointF(0, 2)));

            Assert.True(WebGeometry.Intersect(seg, new LINESEG(new PointF(5, -5), new PointF(5, 0))));
            // The second segment only touches the first at (5, 0): Intersect counts that touch,
            // Intersect_A does not.
            Assert.False(WebGeometry.Intersect_A(seg, new LINESEG(new PointF(5, -5), new PointF(5, 0))));
            Assert.False(WebGeometry.Intersect(seg, new LINESEG(new PointF(5, 1), new PointF(5, 5))));
            PointF inter = new PointF();
            // The segments do not meet, yet intersection still reports their lines meeting at (5,
            // 0); parallel lines give false.
            Assert.True(WebGeometry.intersection(seg, new LINESEG(new PointF(5, 1), new PointF(5, 5)), ref inter));
            Near(5, 0, inter);
            Assert.False(WebGeometry.intersection(seg, new LINESEG(new PointF(0, 1), new PointF(10, 1)), ref inter));
        }

        [Fact]
        public void PolygonAreaSignAndInside()
        {
            PointF[] square = { new PointF(0, 0), new PointF(10, 0), new PointF(10, 10), new PointF(0, 10) };
            Assert.Equal(100, WebGeometry.Area_of_Polygon(4, square));
            // Reversing the vertex order flips the sign of the area, and fewer than three vertices
            // give zero.
            Assert.Equal(-100, WebGeometry.Area_of_Polygon(4, new[] { square[3], square[2], square[1], square[0] }));
            Assert.Equal(0, WebGeometry.Area_of_Polygon(2, square));
            // InsidePolygon gives 0 for inside, 1 for on an edge and 2 for outside, as these cases
            // show.
            Assert.Equal(1, WebGeometry.InsidePolygon(4, square, new PointF(10, 5)));
            Assert.Equal(0, WebGeometry.InsidePolygon(4, square, new PointF(3, 5)));
            Assert.Equal(1, WebGeometry.InsidePolygon(4, square, new PointF(3, 10)));
            Assert.Equal(2, WebGeometry.InsidePolygon(4, square, new PointF(-3, 5)));
            PointF[] diamond = { new PointF(10, 0), new PointF(20, 10), new PointF(10, 20), new PointF(0, 10) };
            // The diamond's centre lies on no edge and is reported as inside.
            Assert.Equal(0, WebGeometry.InsidePolygon(4, diamond, new PointF(10, 10)));
        }

        [Fact]
        public void DrawingObjectsSurviveJsonRoundTrip()
        {
            zaldeLioDim dim = RoundTrip(new zaldeLioDim(7, new PointF(0, 0), new PointF(800, 0), 120, true, 1));
            Assert.Equal("zaldeLioDim", dim.objName);
            Assert.Equal(7, dim.ID);
            Assert.Equal("800", dim.bzText);
            Assert.Equal(120, dim.fontHeight);
            // The points survive serialization, with the offset line at 1.5 × 120 × 1 = 180 below
            // the measured edge.
            Near(0, -180, dim.myPoints[2]);

            ExtendedSpanObj wedge = new ExtendedSpanObj(8, new PointF(0, 0), new PointF(1000, 0), 100, 90, 90);
            wedge.ZjText = "20";
            ExtendedSpanObj back = RoundTrip(wedge);
            Assert.Equal("zaldeLioZxcObj", back.objName);
            Assert.Equal(100, back.xcWidth);
            Assert.Equal(90, back.Angle2);
            // Values set after construction, such as the wedge text, also survive the round trip.
            Assert.Equal("20", back.ZjText);
            Near(50, 50, back.myPointsExt[1]);
            Near(1000, 50, back.myPoints[3]);

            BayObj bay = RoundTrip(new BayObj(9, new PointF(0, 0), new PointF(200, 100)) { FillColor = "#FF0000", IsHorizontal = true });
            Assert.Equal("#FF0000", bay.FillColor);
            Assert.True(bay.IsHorizontal);
        }
    }
}
