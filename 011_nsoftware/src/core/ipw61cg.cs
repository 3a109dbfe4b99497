/*
 * Parses an LDAP search filter held as bytes, such as (&(cn=a*)(!(sn=b))), into a tree of ipw61e6
 * nodes tagged with the filter kind constants below. d is the entry point: it runs Parse once and
 * caches the tree. Parse checks the opening parenthesis, then either hands a single comparison to
 * ParseItem or, for &, | and !, uses NextGroup to cut out each parenthesized child as a new parser
 * over the same array, whose d recurses. position is the cursor that every step advances, and
 * parsing failures surface as LdapException with the syntax error code.
 */
namespace nsoftware.core {
    using System;
    using nsoftware.core.j2cs;

    internal class ipw61cg {
        private byte[] text;
        /// <summary>
        /// Cursor into text; each parser instance has its own, starting at the byte given to the
        /// constructor.
        /// </summary>
        private int position;
        /// <summary>
        /// Cached tree; null until d first runs Parse.
        /// </summary>
        private ipw61e6 result = null;
        private const byte AndChar = (byte)38;
        private const byte OrChar = (byte)124;
        private const byte NotChar = (byte)33;
        private const byte StarChar = (byte)42;
        private const byte TildeChar = (byte)126;
        private const byte EqualsChar = (byte)61;
        private const byte GreaterChar = (byte)62;
        private const byte LessChar = (byte)60;
        private const byte OpenParen = (byte)40;
        private const byte CloseParen = (byte)41;
        private const byte Backslash = (byte)92;
        /// <summary>
        /// Context tags for the filter kinds; inside ParseItem a tag of 0 means no kind has been
        /// chosen yet.
        /// </summary>
        private const int TagAnd = 160;
        private const int TagOr = 161;
        private const int TagNot = 162;
        private const int TagEquality = 163;
        private const int TagSubstrings = 164;
        private const int TagGreaterOrEqual = 165;
        private const int TagLessOrEqual = 166;
        private const int TagPresent = 135;
        private const int TagApprox = 168;
        /// <summary>
        /// Tags for substring pieces: the part before the first star, each part between stars, and
        /// the part after the last star.
        /// </summary>
        private const int TagInitial = 128;
        private const int TagAny = 129;
        private const int TagFinal = 130;
        private const int SyntaxError = 335;

        internal ipw61cg(byte[] data, int start) {
            text = data;
            position = start;
        }

        /// <summary>
        /// Returns a parser positioned at the '(' of the group at the cursor and moves this cursor
        /// past its matching ')'. It returns null when the current byte is not '(', which is how an
        /// &amp;, | or ! child list stops at its closing parenthesis. An unbalanced group that
        /// reaches the end of the array throws.
        /// </summary>
        private ipw61cg NextGroup() {
            int depth = 0;
            int start = position;
            if (text[position] != OpenParen) {
                return null;
            }
            while (position < text.Length) {
                switch (text[position++]) {
                // The escaped byte is skipped, so \( and \) do not change the depth.
                case Backslash:
                    position++;
                    break;
                case OpenParen:
                    depth++;
                    break;
                case CloseParen:
                    depth--;
                    break;
                }
                // The first byte read is '(', so depth is at least one until the matching ')'
                // brings it back to zero.
                if (depth == 0) {
                    return new ipw61cg(text, start);
                }
            }
            throw new LdapException(SyntaxError);
        }

        /// <summary>
        /// Parses one comparison such as attr=value, attr&gt;=value or attr=*, starting just after
        /// its '(' and consuming through the closing ')'.
        /// </summary>
        private ipw61e6 ParseItem() {
            int start = position;
            int tag = 0;
            ipw61e6 item = new ipw61e6();
            ipw61e6 substrings = null;
            int end;
            byte[] attribute;
            ByteOutputStream buffer;
            try {
                // The byte before the first '=' picks ~=, >= or <=; any other byte leaves tag 0
                // for a plain '='.
                while (text[position] != EqualsChar) {
                    position++;
                }
                switch (text[position - 1]) {
                case TildeChar:
                    tag = TagApprox;
                    break;
                case GreaterChar:
                    tag = TagGreaterOrEqual;
                    break;
                case LessChar:
                    tag = TagLessOrEqual;
                    break;
                case EqualsChar:
                    break;
                }
                // For a two-byte operator the operator byte is left out of the attribute: in
                // (age>=5) end points at '>', giving "age".
                end = tag == 0 ? position : position - 1;
                attribute = new byte[end - start];
                nsoftware.core.j2cs.ipw61c.a(text, start, attribute, 0, end - start);
                item.c(attribute);
                position++;
                buffer = new ByteOutputStream();
                // The value is read byte by byte while tag moves through a small state machine.
                // For (cn=ab*c): 'a' sets TagEquality, the star switches to TagSubstrings with
                // "ab" as the initial part, 'c' fills the buffer, and ')' adds "c" as the final
                // part.
                while (true) {
                    byte ch;
                    switch (ch = text[position++]) {
                    case StarChar:
                        switch (tag) {
                        // A star with nothing before it means a presence test, as in (cn=*).
                        case 0:
                            tag = TagPresent;
                            break;
                        case TagPresent:
                            tag = TagSubstrings;
                            break;
                        case TagEquality:
                            tag = TagSubstrings;
                            substrings = new ipw61e6();
                            substrings.c(buffer.ToByteArray(), TagInitial);
                            break;
                        // Empty pieces between two adjacent stars are not added.
                        case TagSubstrings:
                            byte[] chunk = buffer.ToByteArray();
                            if (chunk.Length > 0) {
                                substrings.c(chunk, TagAny);
                            }
                            break;
                        default:
                            throw new LdapException(SyntaxError);
                        }
                        buffer = new ByteOutputStream();
                        break;
                    case CloseParen:
                        switch (tag) {
                        // A presence test builds a fresh node from the attribute and tag only, so
                        // no value is attached.
                        case TagPresent:
                            item = new ipw61e6();
                            item.c(attribute, tag);
                            return item;
                        case TagSubstrings:
                            byte[] last = buffer.ToByteArray();
                            if (last.Length > 0) {
                                substrings.c(last, TagFinal);
                            }
                            substrings.o();
                            item.d(substrings.h());
                            break;
                        case TagEquality:
                        case TagGreaterOrEqual:
                        case TagLessOrEqual:
                        case TagApprox:
                            item.c(buffer.ToByteArray());
                            break;
                        }
                        // The kind tag is applied last, after any value or substring list has been
                        // added.
                        item.n(tag);
                        return item;
                    default:
                        switch (tag) {
                        case 0:
                            tag = TagEquality;
                            break;
                        // A value byte after a leading star, as in (cn=*x), makes this a substring
                        // filter with no initial part.
                        case TagPresent:
                            tag = TagSubstrings;
                            substrings = new ipw61e6();
                            break;
                        }
                        // A backslash makes the next byte literal, so \* and \) go into the value
                        // instead of acting as syntax.
                        if (ch == Backslash) {
                            ch = text[position++];
                        }
                        buffer.WriteByte((int)ch);
                        break;
                    }
                }
            }
            catch (Exception) {
                throw new LdapException(SyntaxError);
            }
        }

        /// <summary>
        /// Builds result for the filter at the cursor. A single comparison goes straight to
        /// ParseItem; for &amp;, | and ! the operator byte is skipped, each child group is parsed
        /// recursively and added in order, and then the tag is set.
        /// </summary>
        private void Parse() {
            try {
                if (text[position++] != OpenParen) {
                    throw new LdapException(SyntaxError);
                }
                result = new ipw61e6();
                int tag;
                switch (text[position]) {
                case AndChar:
                    tag = TagAnd;
                    break;
                case OrChar:
                    tag = TagOr;
                    break;
                case NotChar:
                    tag = TagNot;
                    break;
                default:
                    result.a(ParseItem());
                    return;
                }
                position++;
                {
                    ipw61cg group;
                    while ((group = NextGroup()) != null) {
                        result.a(group.d());
                    }
                }
                result.n(tag);
            }
            catch (Exception) {
                throw new LdapException(SyntaxError);
            }
        }

        /// <summary>
        /// Parses on the first call only; later calls return the same cached tree.
        /// </summary>
        internal ipw61e6 d() {
            if (result == null) {
                Parse();
            }
            ipw61e6 filter = result;
            return filter;
        }
    }

}
