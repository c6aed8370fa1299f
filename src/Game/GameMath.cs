/*
 * Supplies the integer geometry of the fight: positions and rects in game units, fractions for
 * angles, and degree and arctangent tables that static constructors fill once. Angles come out in
 * GameMath.ANGLE_ONE units of a radian (PI = 31416), while rotations take whole degrees. Points
 * and rects given relative to a fighter are mirrored by the FlipX helpers before being moved to
 * the fighter's origin, and CollideUtil reports the first box that overlaps.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public struct GamePos
    {
        public int x;
        public int y;
        public int z;

        public static readonly GamePos Zero = new GamePos(0, 0, 0);

        public GamePos(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public GamePos(int x, int y) : this(x, y, 0)
        {
        }

        public static GamePos operator +(GamePos a, GamePos b)
        {
            return new GamePos(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static GamePos operator -(GamePos a, GamePos b)
        {
            return new GamePos(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>
        /// Compares all three axes, so two points that differ only in z are unequal;
        /// GameRect.equals inherits this.
        /// </summary>
        public static bool operator ==(GamePos a, GamePos b)
        {
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        public static bool operator !=(GamePos a, GamePos b)
        {
            return !(a == b);
        }
    }

    public struct GameSize
    {
        public int width;
        public int height;
    }

    /// <summary>
    /// origin is the bottom-left corner; y grows upward.
    /// </summary>
    public struct GameRect
    {
        public GamePos origin;
        public GameSize size;

        public static readonly GameRect Zero = new GameRect(0, 0, 0, 0);

        public GameRect(int x, int y, int width, int height)
        {
            origin = new GamePos(x, y, 0);
            size = new GameSize { width = width, height = height };
        }

        public int getMinX()
        {
            return origin.x;
        }

        public int getMaxX()
        {
            return origin.x + size.width;
        }

        /// <summary>
        /// Integer division truncates, so x 10 with width 5 gives 12.
        /// </summary>
        public int getMidX()
        {
            return origin.x + size.width / 2;
        }

        public bool equals(GameRect rc)
        {
            return origin == rc.origin && size.width == rc.size.width && size.height == rc.size.height;
        }

        public bool intersectsRect(GameRect rc)
        {
            // Uses strict < on both axes, so rects that only share an edge do not intersect: A at
            // x 0 width 10 and B at x 10 fail the test 10 < 10.
            return origin.x < rc.getMaxX() && rc.origin.x < getMaxX()
                && origin.y < rc.origin.y + rc.size.height && rc.origin.y < origin.y + size.height;
        }
    }

    /// <summary>
    /// A fraction nom/den, so angles stay exact integers across machines.
    /// </summary>
    public struct VFactor
    {
        public long nom;
        public long den;

        //radians per degree
        public static readonly VFactor rotateToAngle = new VFactor(GameMath.PI, 180 * GameMath.ANGLE_ONE);

        public VFactor(long nom, long den)
        {
            this.nom = nom;
            this.den = den;
        }

        public int integer
        {
            // Truncates toward zero, so 7/2 gives 3 and -7/2 gives -3; a den of 0 throws
            // DivideByZeroException.
            get { return (int)(nom / den); }
        }

        public static VFactor operator /(VFactor a, VFactor b)
        {
            return new VFactor(a.nom * b.den, a.den * b.nom);
        }
    }

    /// <summary>
    /// atan(i / COUNT) for i = 0..COUNT, in GameMath.ANGLE_ONE units of a radian.
    /// </summary>
    public static class Atan2LookupTable
    {
        public static readonly int COUNT = 1024;
        /// <summary>
        /// Holds COUNT + 1 entries so that the ratio 1 itself (index 1024) has a slot; table[1024]
        /// is 7854 and table[512] is 4636.
        /// </summary>
        public static readonly int[] table = new int[COUNT + 1];

        static Atan2LookupTable()
        {
            for (int i = 0; i <= COUNT; i++)
            {
                table[i] = (int)Math.Round(Math.Atan((double)i / COUNT) * GameMath.ANGLE_ONE);
            }
        }
    }

    public static class AcosLookupTable
    {
        public static readonly int COUNT = 1024;
    }

    /// <summary>
    /// sin and cos of each whole degree, scaled by GameMath.ANGLE_ONE.
    /// </summary>
    public static class SinCosLookupTable
    {
        public static readonly int COUNT = 360;
        public static readonly int[] sin_table = new int[COUNT];
        public static readonly int[] cos_table = new int[COUNT];

        static SinCosLookupTable()
        {
            for (int i = 0; i < COUNT; i++)
            {
                // sin_table[90] is 10000 and cos_table[90] rounds to 0; only whole degrees 0 to
                // 359 exist, so callers must wrap the angle first.
                sin_table[i] = (int)Math.Round(Math.Sin(i * Math.PI / 180) * GameMath.ANGLE_ONE);
                cos_table[i] = (int)Math.Round(Math.Cos(i * Math.PI / 180) * GameMath.ANGLE_ONE);
            }
        }
    }

    public static class GameMath
    {
        public const int ANGLE_ONE = 10000;
        public const int PI = 31416;

        public static int Abs(int value)
        {
            return value < 0 ? -value : value;
        }

        public static int Pow2(int value)
        {
            return value * value;
        }

        public static int Sqrt(int value)
        {
            // Non-positive input gives 0, and the root is truncated: Sqrt(10) is 3.
            return value <= 0 ? 0 : (int)Math.Sqrt(value);
        }

        public static GamePos FlipXGamePos(GamePos pos, bool isFlipX)
        {
            return isFlipX ? new GamePos(-pos.x, pos.y, pos.z) : pos;
        }

        /// <summary>
        /// Mirrors a rect given relative to a fighter's origin when the fighter faces left.
        /// </summary>
        public static GameRect FlipXGameRect(GameRect rc, bool isFlipX)
        {
            if (isFlipX)
            {
                // Mirrors the span about x = 0: x 100 width 50 (100..150) becomes x -150
                // (-150..-100), while y and size stay the same.
                rc.origin.x = -(rc.origin.x + rc.size.width);
            }
            return rc;
        }

        public static GameRect FlipXLocalGameRect(GamePos origin, GameRect rc, bool isFlipX)
        {
            // The flip must come before adding origin; in the other order the fighter's own x
            // would be mirrored as well.
            rc = FlipXGameRect(rc, isFlipX);
            rc.origin = rc.origin + origin;
            return rc;
        }

        public static GamePos LocalPos(GamePos origin, GamePos pos, bool isFlipX)
        {
            return origin + FlipXGamePos(pos, isFlipX);
        }

        /// <summary>
        /// Turns pos about center by angle degrees, counter-clockwise.
        /// </summary>
        public static GamePos rotatePoint(GamePos pos, GamePos center, int angle)
        {
            // Wraps any int into 0..359: -90 gives ((-90 % 360) + 360) % 360 = 270.
            int a = ((angle % SinCosLookupTable.COUNT) + SinCosLookupTable.COUNT) % SinCosLookupTable.COUNT;
            long sin = SinCosLookupTable.sin_table[a];
            long cos = SinCosLookupTable.cos_table[a];
            // long keeps dx * cos in range, since a dx of 200000 times 10000 already exceeds int.
            long dx = pos.x - center.x;
            long dy = pos.y - center.y;
            // Division truncates toward zero; (10000, 0) turned about the origin by 90 gives (0,
            // 10000).
            return new GamePos(center.x + (int)((dx * cos - dy * sin) / ANGLE_ONE), center.y + (int)((dx * sin + dy * cos) / ANGLE_ONE), pos.z);
        }

        /// <summary>
        /// Origin for a grabbed body of the given height whose grab point utkPos, scaled by scale
        /// percent and turned by rotZ degrees about the body's centre, must lie on utkPt.
        /// </summary>
        public static GamePos RotatePos(GamePos utkPt, GamePos utkPos, int rotZ, int scale, bool isFlipX, int height)
        {
            // DFT_INT_VALUE marks an unset frame value, so it becomes no rotation and a 100
            // percent scale.
            if (rotZ == Fps.DFT_INT_VALUE)
            {
                rotZ = 0;
            }
            if (scale == Fps.DFT_INT_VALUE)
            {
                scale = 100;
            }
            GamePos center = new GamePos(0, height / 2, 0);
            // The arm runs from the body's centre to the grab point and is mirrored first for a
            // fighter facing left.
            GamePos arm = FlipXGamePos(utkPos, isFlipX) - center;
            arm = new GamePos(arm.x * scale / 100, arm.y * scale / 100, arm.z);
            // A mirrored body turns the other way, so its rotation is negated.
            arm = rotatePoint(arm, GamePos.Zero, isFlipX ? -rotZ : rotZ);
            // Solves origin + center + arm = utkPt. For example, height 200 and utkPos (30, 100)
            // with no rotation or flip give center (0, 100), arm (30, 0) and origin = utkPt - (30,
            // 100).
            return utkPt - center - arm;
        }

        /// <summary>
        /// Angle of (x, y) in radians, from -PI to PI.
        /// </summary>
        public static VFactor atan2(int y, int x)
        {
            // Folds the point into the first octant: the smaller of |x| and |y| over the larger
            // indexes the table (0..1024), and the signs then place the result.
            long ax = Math.Abs((long)x);
            long ay = Math.Abs((long)y);
            int angle = 0;
            // (0, 0) has no angle and returns 0.
            if (ax != 0 || ay != 0)
            {
                if (ay <= ax)
                {
                    angle = Atan2LookupTable.table[ay * Atan2LookupTable.COUNT / ax];
                }
                else
                {
                    // For angles steeper than 45 degrees, uses atan(a) = PI/2 - atan(1/a).
                    angle = PI / 2 - Atan2LookupTable.table[ax * Atan2LookupTable.COUNT / ay];
                }
                if (x < 0)
                {
                    // x = -1, y = 1 gives PI - 7854 = 23562; with y = -1 as well the result is
                    // -23562.
                    angle = PI - angle;
                }
                if (y < 0)
                {
                    angle = -angle;
                }
            }
            return new VFactor(angle, ANGLE_ONE);
        }
    }

    public static class CollideUtil
    {
        /// <summary>
        /// Floor height for a frame's ground value: the body may sink that far below 0.
        /// </summary>
        public static int Ground(int ground)
        {
            // A ground of 500 gives -500; DFT_INT_VALUE1 (unset) keeps the floor at 0.
            return ground == Fps.DFT_INT_VALUE1 ? 0 : -ground;
        }

        /// <summary>
        /// Overlap of rc with the first rect of lsRect that it touches.
        /// </summary>
        public static bool IntersectsRect(List<GameRect> lsRect, GameRect rc, out GameRect overlap)
        {
            // Returns on the first hit in list order, so later rects are not tested; an empty list
            // gives false.
            for (int i = 0; i < lsRect.Count; i++)
            {
                GameRect r = lsRect[i];
                if (r.intersectsRect(rc))
                {
                    int minX = Math.Max(r.getMinX(), rc.getMinX());
                    int minY = Math.Max(r.origin.y, rc.origin.y);
                    int maxY = Math.Min(r.origin.y + r.size.height, rc.origin.y + rc.size.height);
                    // The overlap runs from the larger min to the smaller max on each axis: x
                    // 0..100 against 50..150 gives x 50 width 50.
                    overlap = new GameRect(minX, minY, Math.Min(r.getMaxX(), rc.getMaxX()) - minX, maxY - minY);
                    return true;
                }
            }
            // Set to Zero on a miss, since an out parameter must be assigned.
            overlap = GameRect.Zero;
            return false;
        }
    }
}
