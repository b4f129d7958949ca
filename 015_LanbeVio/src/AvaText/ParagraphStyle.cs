/*
 * Paragraph formatting layered on FontStyle, where every property is nullable and null means not
 * set. Styles are combined through three operations. Inherit copies a style and clears the
 * properties that do not pass down, Unite overlays the set properties of another style, and
 * Difference clears properties equal to another style's. IsEmpty decides when a style can be
 * replaced by null, and Inherit and Copy rely on it. The table styles derive from this class and
 * add their own fields to IsEmpty, Copy and Unite.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.AvaText
{
    public class ParagraphStyle : FontStyle
    {
        /// <summary>
        /// Value type describing one tab stop. Equality compares pos, align and leader, and
        /// GetHashCode combines the same three so that equal stops hash alike.
        /// </summary>
        public struct TabStop
        {
            public enum Align { left, center, right, decimal_, bar }
            public enum Leader { blank, dotted, lined, dashed }

            public FormatLength pos;
            public Align align;
            public Leader leader;

            public bool Equals(TabStop other)
            {
                return pos.Equals(other.pos) && this.align == other.align && this.leader == other.leader;
            }

            /// <summary>
            /// A boxed TabStop compares by value; null or any other type is unequal.
            /// </summary>
            public override bool Equals(Object? obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (obj is TabStop ts)
                {
                    return this.Equals(ts);
                }
                else
                {
                    return false;
                }
            }

            public override int GetHashCode()
            {
                return HashCode.Combine(pos, align, leader);
            }

            public static bool operator ==(TabStop o1, TabStop o2)
            {
                return o1.Equals(o2);
            }

            public static bool operator !=(TabStop o1, TabStop o2)
            {
                return !o1.Equals(o2);
            }
        }

        public CellAlign? align;
        public FormatLength? textwidth;
        public Margin? margin;
        public Border? border;
        public FormatLength? lineheight;
        public FormatLength? textindent;
        public FormatLength? defaulttab;
        public List<TabStop>? tabstops;
        public ListStyle? liststyle;
        public int? liststart;

        public ParagraphStyle()
        {
            this.align = null;
            this.textwidth = null;
            this.margin = null;
            this.border = null;
            this.lineheight = null;
            this.textindent = null;
            this.defaulttab = null;
            this.tabstops = null;
            this.liststyle = null;
            this.liststart = null;
        }

        /// <summary>
        /// Copies every field of other after the FontStyle part. Because the tabstops list is a
        /// reference, both styles share one list instance, and a change to it shows in both.
        /// </summary>
        public ParagraphStyle(ParagraphStyle other)
            : base(other)
        {
            this.align = other.align;
            this.textwidth = other.textwidth;
            this.margin = other.margin;
            this.border = other.border;
            this.lineheight = other.lineheight;
            this.textindent = other.textindent;
            this.defaulttab = other.defaulttab;
            this.tabstops = other.tabstops;
            this.liststyle = other.liststyle;
            this.liststart = other.liststart;
        }

        /// <summary>
        /// Lengths, margin and border count as unset when their own IsNullOrEmpty or IsEmpty check
        /// says so. Tabstops counts as unset only when null, so an empty list keeps the style
        /// non-empty.
        /// </summary>
        public override bool IsEmpty()
        {
            return base.IsEmpty()
                && this.align == null
                && FormatLength.IsNullOrEmpty(this.textwidth)
                && Margin.IsNullOrEmpty(this.margin)
                && Border.IsEmpty(this.border)
                && FormatLength.IsNullOrEmpty(this.lineheight)
                && FormatLength.IsNullOrEmpty(this.textindent)
                && FormatLength.IsNullOrEmpty(this.defaulttab)
                && this.tabstops == null
                && this.liststyle == null
            && this.liststart == null;
        }

        /// <summary>
        /// These five properties are cleared for inheritance. Align, lineheight, textindent,
        /// tabstops and liststyle survive into the inherited copy.
        /// </summary>
        protected override void ClearNotInherited()
        {
            base.ClearNotInherited();
            this.textwidth = null;
            this.margin = null;
            this.border = null;
            this.liststart = null;
            this.defaulttab = null;
        }

        /// <summary>
        /// Returns null when nothing inheritable is left, e.g. a style that sets only margin and
        /// liststart and whose FontStyle part is empty.
        /// </summary>
        public ParagraphStyle? Inherit()
        {
            ParagraphStyle res = new ParagraphStyle(this);
            res.ClearNotInherited();

            if (res.IsEmpty())
            {
                res = null;
            }

            return res;
        }

        public static bool IsEmpty(ParagraphStyle? ps)
        {
            return ps == null || ps.IsEmpty();
        }

        /// <summary>
        /// With testempty false, an empty style is still copied instead of being returned as null.
        /// </summary>
        public static ParagraphStyle? Copy(ParagraphStyle? style, bool testempty = true)
        {
            if (style == null || (testempty && style.IsEmpty()))
            {
                return null;
            }
            return new ParagraphStyle(style);
        }

        /// <summary>
        /// Properties set in other overwrite those in style, and unset ones leave style unchanged.
        /// Margin and border merge instead: the struct value is copied out, united with other's and
        /// written back, because changing a nullable's Value would only alter a copy. If style has
        /// none, other's value is taken, even when it is null.
        /// </summary>
        public static void Unite(ParagraphStyle style, ParagraphStyle? other)
        {
            if (other != null)
            {
                FontStyle.Unite(style, other);

                if (other.align != null)
                {
                    style.align = other.align;
                }
                if (other.textwidth != null)
                {
                    style.textwidth = other.textwidth;
                }
                if (style.margin != null)
                {
                    Margin m = style.margin.Value;
                    m.Unite(other.margin);
                    style.margin = m;
                }
                else
                {
                    style.margin = other.margin;
                }
                if (style.border != null)
                {
                    Border b = style.border.Value;
                    b.Unite(other.border);
                    style.border = b;
                }
                else
                {
                    style.border = other.border;
                }
                if (other.lineheight != null)
                {
                    style.lineheight = other.lineheight;
                }
                if (other.textindent != null)
                {
                    style.textindent = other.textindent;
                }
                if (other.defaulttab != null)
                {
                    style.defaulttab = other.defaulttab;
                }
                if (other.tabstops != null)
                {
                    style.tabstops = other.tabstops;
                }
                if (other.liststyle != null)
                {
                    style.liststyle = other.liststyle;
                }
                if (other.liststart != null)
                {
                    style.liststart = other.liststart;
                }
            }
        }

        /// <summary>
        /// Clears each property of style that equals other's, leaving only what differs. Margin and
        /// border are not compared here. Tabstops is compared by reference, so two separate lists
        /// with the same stops are both kept.
        /// </summary>
        public static void Difference(ParagraphStyle style, ParagraphStyle? other)
        {
            if (other != null)
            {
                FontStyle.Difference(style, other);

                if (style.align == other.align)
                {
                    style.align = null;
                }

                if (style.textwidth == other.textwidth)
                {
                    style.textwidth = null;
                }

                if (style.lineheight == other.lineheight)
                {
                    style.lineheight = null;
                }

                if (style.textindent == other.textindent)
                {
                    style.textindent = null;
                }

                if (style.defaulttab == other.defaulttab)
                {
                    style.defaulttab = null;
                }

                if (style.tabstops == other.tabstops)
                {
                    style.tabstops = null;
                }

                if (style.liststyle == other.liststyle)
                {
                    style.liststyle = null;
                }

                if (style.liststart == other.liststart)
                {
                    style.liststart = null;
                }
            }
        }
    }
}
