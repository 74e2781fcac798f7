/*
 * Converts a bracketed equation string into a compact program of up to six operations, and
 * converts such a program back into text. Evaluate_Equation cuts out the innermost bracket groups
 * first and replaces each with a marker string plus a 1-based slot number. It then parses every
 * group into an opcode and two operands and packs them into the public op and operands arrays. An
 * operand becomes a data-item reference (below 2000), a reference to another slot (2000 plus slot
 * number), a flag reference (3000 plus flag index) or a numeric constant. Build_Equation_String
 * loads a MATH_Channel's arrays into the same static arrays, decodes each slot and splices nested
 * slots back into the outermost one. Every method shares this static state and the list given to
 * Set_LogBuffer, so Get_Data_Items_Units reports on whichever equation was last evaluated or
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace Valralio.DataTypes
{
    public static class MATH_Equation_Parser
    {
        /// <summary>
        /// Stores a reference to the caller's list, so items the caller adds later are seen by the
        /// label and reference lookups. Every element must be a Data_Item, because those lookups
        /// cast each one.
        /// </summary>
        public static void Set_LogBuffer(ref List<object> refbuffer)
        {
            logbuffer = refbuffer;
        }        

        /// <summary>
        /// Returns a display string with one segment per parsed group and reports problems through
        /// errors. As a side effect it overwrites op, operands, operations and operation_count,
        /// which callers read afterwards as the encoded program. Problems are appended to errors
        /// rather than stopping the parse, so a partly valid equation still yields encoded slots.
        /// </summary>
        public static string Evaluate_Equation(string equ, out string errors)
        {
            string Ans = "";
            int level = 0;
            int maxlevel = 0;
            Opcode errcode = Opcode.None;            

            equ = equ.Trim();
            // Clears all six slots first, so slots left from a previous equation or from
            // Build_Equation_String cannot survive into this result or into the used-slot count
            // below.
            for (int i = 0; i < 6; i++)
            {
                op[i] = 0;
                operands[i * 2] = 0;
                operands[i * 2 + 1] = 0;
            }
            
            operation_count = 0;

            errors = "";

            // One entry per bracket group found at a single depth; the size of six matches the
            // number of operation slots, and -1 marks an empty entry.
            int[] start = new int[] { -1, -1, -1, -1, -1, -1 };
            int[] end = new int[] { -1, -1, -1, -1, -1, -1 };

            char[] code = equ.ToCharArray();

            Check_Equation_Validity(code, out level, out maxlevel, out errcode);

            // An unbalanced equation sets the error text, but processing continues on the same
            // characters.
            if (errcode == Opcode.Bracket)
            {
                errors = bv.eia(9613);
            }
            else if (errcode == Opcode.Bracket_Close)
            {
                errors = bv.eia(9593);
            }

            operation_count = 0;

            // Works from the deepest bracket level outward, so inner groups have already been
            // replaced by markers when their enclosing group is cut out. With M standing for the
            // marker string, "(x op (y op z))" has depth 2. The first pass stores "(y op z)" as
            // operation 0 and leaves "(x op M1)", and the second pass stores that as operation 1
            // and leaves "M2".
            while (maxlevel > 0)
            {
                Get_Inner_Operation(code, ref start, ref end, maxlevel);
                errcode = Separate_Operation(ref code, start, end);
                maxlevel--;
            }

            // This is what is left after all passes. A length of two is the same length
            // Parse_Operand accepts for a marker followed by one digit, so it means the whole
            // equation collapsed into one marker, which needs the outermost expression to be
            // bracketed. Anything else appends one of two error messages, chosen by whether more
            // than six operations were counted.
            string rest = new string(code);

            if (rest.Length == 2)
            {
                Ans = "";
            }
            else
            {
                if (operation_count > 6)
                {
                    errors += bv.eia(9589);
                }
                else
                {
                    errors += bv.eia(9561);
                }
            }

            string part = "";

            // Each group is parsed into display text and encoded into its slot. The value returned
            // for a null group is filtered out, and every kept segment carries the same 1-based
            // slot number as the markers.
            for (int i = 0; i < operation_count; i++)
            {
                part = Parse_Operation(i, operations[i]);
                if (!part.Equals(bv.eia(9541)))
                {
                    Ans = Ans + bv.eia(9528) + (i + 1).ToString() + bv.eia(9535) + part + bv.eia(9520);
                }
            }

            // Counts slots whose low three bits, the operand layout code set by Encode_Operation,
            // are non-zero. A slot whose operands could not be resolved, such as two constants or
            // an unknown label, has layout 0 and is not counted.
            int used = 0;
            for (int i = 0; i < 6; i++)
            {
                if ((op[i] & 7) > 0) //if not zero type operation
                {
                    used++;
                }
            }

            // More groups than usable slots means at least one group was encoded with layout 0,
            // and this adds an error message.
            if (operation_count > used)
            {
                errors += bv.eia(9522);
            }

            return Ans;
        }

        /// <summary>
        /// Scans once, tracking opening minus closing brackets. maxlevel is the deepest nesting
        /// reached and sets how many extraction passes Evaluate_Equation makes; for "((a)(b))" it
        /// is 2.
        /// </summary>
        private static void Check_Equation_Validity(char[] code, out int level, out int maxlevel, out Opcode errcode)
        {
            level = 0;
            maxlevel = 0;
            errcode = Opcode.None;

            for (int i = 0; i < code.Length; i++)
            {
                if (code[i] == '(')
                {
                    level++;
                }

                // The depth is compared after an opening bracket is counted and before a closing
                // one is, so the bracket that reaches the deepest level is included.
                if (level > maxlevel)
                {
                    maxlevel = level;
                }

                if (code[i] == ')')
                {
                    level--;
                }

                // errcode is rewritten on every character, so only the balance after the last
                // character decides it: positive gives Bracket, negative gives Bracket_Close and
                // zero gives None. An empty array leaves the outputs at 0, 0 and None.
                if (level > 0)
                {
                    errcode = Opcode.Bracket;
                }
                else if (level < 0)
                {
                    errcode = Opcode.Bracket_Close;
                }
                else
                {
                    errcode = Opcode.None;
                }
            }
        }

        /// <summary>
        /// Fills start and end with the positions of bracket pairs lying exactly at depth lvl, in
        /// left-to-right order, and returns how many entries got both positions. The n-th opening
        /// bracket at that depth is paired with the n-th closing bracket at that depth, which holds
        /// because groups at one depth cannot overlap.
        /// </summary>
        private static int Get_Inner_Operation(char[] code, ref int[] start, ref int[] end, int lvl)
        {
            int Nlevel = 0;
            int st = 0;
            int en = 0;
            int scount = 0;

            // Both arrays are reset to -1 so positions from an earlier, wider level do not linger
            // when this level has fewer groups.
            for (int i = 0; i < start.Length; i++)
            {
                start[i] = -1;
            }

            for (int i = 0; i < end.Length; i++)
            {
                end[i] = -1;
            }

            for (int i = 0; i < code.Length; i++)
            {
                if (code[i] == '(')
                {
                    Nlevel++;
                    if (Nlevel == lvl)
                    {
                        // The counters keep advancing past the array size, but only the first six
                        // positions at a depth are stored; further ones are counted and dropped.
                        if (st < start.Length)
                        {
                            start[st] = i;
                        }
                        st++;
                    }
                }

                if (code[i] == ')')
                {
                    // The closing bracket is checked before the depth is decremented, so it is
                    // matched at the same depth as its opening bracket.
                    if (Nlevel == lvl)
                    {
                        if (en < end.Length)
                        {
                            end[en] = i;
                        }
                        en++;
                    }
                    Nlevel--;
                }
            }

            for (int i = 0; i < start.Length; i++)
            {
                if ((start[i] > -1) && (end[i] > -1))
                {
                    scount++;
                }
            }
            return scount;
        }

        /// <summary>
        /// Copies each bracket group found by Get_Inner_Operation into the next free entry of
        /// operations. It then rewrites code so that each copied group is replaced by the marker
        /// string and its 1-based slot number. Once six operations are stored it changes nothing
        /// and returns Separate_Overflow.
        /// </summary>
        private static Opcode Separate_Operation(ref char[] code, int[] start, int[] end)
        {
            Opcode tcode = Opcode.None;

            if (operation_count < 6)
            {
                for (int i = 0; i < start.Length; i++)
                {
                    if ((start[i] > -1) && (end[i] > -1))
                    {
                        // A group must hold at least one character between its brackets, so "()"
                        // is never stored as an operation.
                        if ((end[i] > start[i] + 1) && (start[i] < code.Length - 1))
                        {
                            // The stored text includes both brackets, since its length is end -
                            // start + 1; for brackets at positions 3 and 9 it is the seven
                            // characters from 3 to 9.
                            operations[operation_count] = new string(code, start[i], (end[i] - start[i]) + 1);
                            operation_count++;
                        }
                    }
                    if (operation_count >= 6)
                    {
                        break;
                    }
                }

                // Every stored operation is replaced, including those from earlier passes, which
                // are no longer present and so change nothing. Replace rewrites all occurrences,
                // so two identical groups at one depth both become the earlier slot's marker, and
                // the later slot's marker never appears in code.
                string ocode = new string(code);
                for (int i = 0; i < operation_count; i++)
                {
                    ocode = ocode.Replace(operations[i], bv.eia(20314) + (i + 1).ToString());
                }

                // code is reassigned through the ref parameter, so the next pass scans the shorter
                // text, with markers in place of inner groups.
                code = ocode.ToCharArray();
            }
            else
            {
                tcode = Opcode.Separate_Overflow;
            }

            return tcode;
        }

        /// <summary>
        /// Turns one bracket group into display text and encodes it into slot index through
        /// Encode_Operation. It removes the wrapper strings, searches the body for opcode tokens in
        /// a fixed order and cuts out one or two operand strings according to the shape of the
        /// matched opcode. It then builds the display text from opcode_tokens.
        /// </summary>
        private static string Parse_Operation(int index, string operation_text)
        {
            string ans = "";

            int operand_pos = -1;
            int opcode_length = 1;

            op[index] = 0;

            string o1 = "", o2 = "";

            // Returns the same value that Evaluate_Equation compares against to drop a segment.
            if (operation_text == null) { return bv.eia(9541); }
            else
            {
                // These match the strings Format_Operation puts at the start and end of each
                // decoded operation. Replace removes every occurrence, not only the outer pair.
                operation_text = operation_text.Replace(bv.eia(13616), "");
                operation_text = operation_text.Replace(bv.eia(26196), "");
                operation_text = operation_text.Trim();

                //Several passes to determine order of parsing
                if (operation_text.Contains(bv.eia(14030))) { op[index] = 0; operand_pos = operation_text.IndexOf(bv.eia(14030)); }
                else if (operation_text.Contains(bv.eia(24532))) { op[index] = 1; operand_pos = operation_text.IndexOf(bv.eia(24532)); }
                else if (operation_text.Contains(bv.eia(9011))) { op[index] = 2; operand_pos = operation_text.IndexOf(bv.eia(9011)); }
                else if (operation_text.Contains(bv.eia(31160))) { op[index] = 3; operand_pos = operation_text.IndexOf(bv.eia(31160)); }
                else if (operation_text.Contains(bv.eia(9013)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 4; operand_pos = operation_text.IndexOf(bv.eia(9013)); }
                else if (operation_text.Contains(bv.eia(9000)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 5; operand_pos = operation_text.IndexOf(bv.eia(9000)); }
                else if (operation_text.Contains(bv.eia(9007)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 6; operand_pos = operation_text.IndexOf(bv.eia(9007)); }
                else if (operation_text.Contains(bv.eia(8994)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 7; operand_pos = operation_text.IndexOf(bv.eia(8994)); }
                else if (operation_text.Contains(bv.eia(8985)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 8; operand_pos = operation_text.IndexOf(bv.eia(8985)); }
                else if (operation_text.Contains(bv.eia(8988)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 9; operand_pos = operation_text.IndexOf(bv.eia(8988)); }
                else if (operation_text.Contains(bv.eia(8978)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 10; operand_pos = operation_text.IndexOf(bv.eia(8978)); }
                else if (operation_text.Contains(bv.eia(15897))) { op[index] = 11; operand_pos = operation_text.IndexOf(bv.eia(15897)); }
                else if (operation_text.Contains(bv.eia(15881))) { op[index] = 12; operand_pos = operation_text.IndexOf(bv.eia(15881)); }
                else if (operation_text.Contains(bv.eia(15900))) { op[index] = 13; operand_pos = operation_text.IndexOf(bv.eia(15900)); }
                else if (operation_text.Contains(bv.eia(8969)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 14; operand_pos = operation_text.IndexOf(bv.eia(8969)); }
                else if (operation_text.Contains(bv.eia(8972)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 15; operand_pos = operation_text.IndexOf(bv.eia(8972)); }
                else if (operation_text.Contains(bv.eia(8962)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 16; operand_pos = operation_text.IndexOf(bv.eia(8962)); }
                else if (operation_text.Contains(bv.eia(8441)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 17; operand_pos = operation_text.IndexOf(bv.eia(8441)); }
                else if (operation_text.Contains(bv.eia(8444)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 18; operand_pos = operation_text.IndexOf(bv.eia(8444)); }
                else if (operation_text.Contains(bv.eia(8435)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 19; operand_pos = operation_text.IndexOf(bv.eia(8435)); }
                else if (operation_text.Contains(bv.eia(8425))) { op[index] = 20; operand_pos = operation_text.IndexOf(bv.eia(8425)); }
                else if (operation_text.Contains(bv.eia(13108))) { op[index] = 21; operand_pos = operation_text.IndexOf(bv.eia(13108)); }
                else if (operation_text.Contains(bv.eia(8427)) && operation_text.EndsWith(bv.eia(26295))) { op[index] = 22; operand_pos = operation_text.IndexOf(bv.eia(8427)); }

                // The first token found in the chain above wins, so its order decides the opcode
                // when a group contains several tokens, and IndexOf gives that token's first
                // occurrence. Call-shaped forms also have to end with the closing string before
                // they match. When nothing matches, op stays 0, operand_pos stays -1 and both
                // operands remain empty.
                if (operand_pos > -1)
                {
                    switch (op[index])
                    {
                        // Infix form: o1 is everything before the token and o2 everything after
                        // it. Skipping opcode_length, which is 1, treats the token as one
                        // character wide.
                        case 0:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        case 1:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        case 2:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        case 3:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        // One-argument call form: the operand starts four characters past the
                        // token position and stops before the last character. For a 12-character
                        // body with the token at 0, Substring(4, 7) returns characters 4 to 10 and
                        // drops the closing character at 11.
                        case 4:
                            {
                                o1 = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                            }
                            break;
                        case 5:
                            {
                                o1 = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                            }
                            break;
                        case 6:
                            {
                                o1 = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                            }
                            break;
                        case 7:
                            {
                                o1 = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                            }
                            break;
                        case 8:
                            {
                                o1 = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                            }
                            break;
                        // Same as the other one-argument forms, but five characters past the token
                        // position are skipped instead of four.
                        case 9:
                            {
                                o1 = operation_text.Substring(operand_pos + 5, operation_text.Length - operand_pos - 6);
                            }
                            break;
                        case 10:
                            {
                                o1 = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                            }
                            break;
                        case 11:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        case 12:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        case 13:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        // Two-argument call form: the argument text is cut like the one-argument
                        // forms and then split at the first separator string, which is treated as
                        // one character wide. Without a separator, o1 stays empty and o2 gets a
                        // fixed default string.
                        case 14:
                            {
                                string args = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                                if (args.Contains(bv.eia(18288)))
                                {
                                    int comma = args.IndexOf(bv.eia(18288));
                                    o1 = args.Substring(0, comma);
                                    o2 = args.Substring(comma + 1, args.Length - comma - 1);
                                }
                                else
                                {
                                    o2 = bv.eia(9511);
                                }
                            }
                            break;
                        case 15:
                            {
                                // Skips five characters past the token position, as case 9 does,
                                // before splitting the arguments.
                                string args = operation_text.Substring(operand_pos + 5, operation_text.Length - operand_pos - 6);
                                if (args.Contains(bv.eia(18288)))
                                {
                                    int comma = args.IndexOf(bv.eia(18288));
                                    o1 = args.Substring(0, comma);
                                    o2 = args.Substring(comma + 1, args.Length - comma - 1);
                                }
                                else
                                {
                                    o2 = bv.eia(9511);
                                }
                            }
                            break;
                        case 16:
                            {
                                string args = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                                if (args.Contains(bv.eia(18288)))
                                {
                                    int comma = args.IndexOf(bv.eia(18288));
                                    o1 = args.Substring(0, comma);
                                    o2 = args.Substring(comma + 1, args.Length - comma - 1);
                                }
                                else
                                {
                                    o2 = bv.eia(9511);
                                }
                            }
                            break;
                        case 17:
                            {
                                string args = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                                if (args.Contains(bv.eia(18288)))
                                {
                                    int comma = args.IndexOf(bv.eia(18288));
                                    o1 = args.Substring(0, comma);
                                    o2 = args.Substring(comma + 1, args.Length - comma - 1);
                                }
                                else
                                {
                                    o2 = bv.eia(9511);
                                }
                            }
                            break;
                        case 18:
                            {
                                string args = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                                if (args.Contains(bv.eia(18288)))
                                {
                                    int comma = args.IndexOf(bv.eia(18288));
                                    o1 = args.Substring(0, comma);
                                    o2 = args.Substring(comma + 1, args.Length - comma - 1);
                                }
                                else
                                {
                                    o2 = bv.eia(9511);
                                }
                            }
                            break;
                        case 19:
                            {
                                string args = operation_text.Substring(operand_pos + 5, operation_text.Length - operand_pos - 6);
                                if (args.Contains(bv.eia(18288)))
                                {
                                    int comma = args.IndexOf(bv.eia(18288));
                                    o1 = args.Substring(0, comma);
                                    o2 = args.Substring(comma + 1, args.Length - comma - 1);
                                }
                                else
                                {
                                    o2 = bv.eia(9511);
                                }
                            }
                            break;
                        case 20:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        case 21:
                            {
                                o1 = operation_text.Substring(0, operand_pos);
                                o2 = operation_text.Substring(operand_pos + opcode_length, operation_text.Length - operand_pos - opcode_length);
                            }
                            break;
                        case 22:
                            {
                                string args = operation_text.Substring(operand_pos + 4, operation_text.Length - operand_pos - 5);
                                if (args.Contains(bv.eia(18288)))
                                {
                                    int comma = args.IndexOf(bv.eia(18288));
                                    o1 = args.Substring(0, comma);
                                    o2 = args.Substring(comma + 1, args.Length - comma - 1);
                                }
                                else
                                {
                                    o2 = bv.eia(9511);
                                }
                            }
                            break;
                    }
                }

                // Trimmed here so spaces around tokens do not reach Parse_Operand, which matches
                // labels and numbers exactly.
                o1 = o1.Trim();
                o2 = o2.Trim();

                if (op[index] >= 0 && op[index] < opcode_tokens.Length)
                {
                    ans = opcode_tokens[op[index]];
                    // Infix opcodes are shown as first operand, token and second operand, joined
                    // by the same spacing string.
                    if ((op[index] >= 0 && op[index] < 4) || (op[index] >= 20 && op[index] <= 21))
                    {
                        ans = o1 + bv.eia(31162) + opcode_tokens[op[index]] + bv.eia(31162) + o2;
                    }
                    else if (op[index] >= 4 && op[index] < 11)
                    {
                        // One-argument opcodes are shown as the token followed by the single
                        // operand; o2 is not shown.
                        ans = opcode_tokens[op[index]] + bv.eia(31162) + o1;
                    }
                    else if ((op[index] >= 11 && op[index] < 20) || op[index] == 22)
                    {
                        // Two-argument call opcodes are displayed in the same infix layout, with
                        // the token placed between the two arguments.
                        ans = o1 + bv.eia(31162) + opcode_tokens[op[index]] + bv.eia(31162) + o2;
                    }
                }
                else
                {
                    ans = bv.eia(15907);
                }
                // Encoding runs even when no opcode matched, so op[index] is always rewritten for
                // this slot.
                Encode_Operation(index, o1, o2);

                return ans;

            }
        }

        /// <summary>
        /// Classifies one operand string and returns a type code with a reference number: 1 for a
        /// data-item label, 2 for a marker pointing to another slot, 3 for a ushort constant, 4 for
        /// a flag and 0 when nothing applies. Labels and flags must have the wrapper string at both
        /// ends.
        /// </summary>
        private static void Parse_Operand(string text, out byte type, out ushort reference)
        {
            type = 0;
            reference = 0;

            // Requiring a length above 2 keeps a bare pair of wrappers from being read as an empty
            // name.
            if (text.StartsWith(bv.eia(8770)) && text.EndsWith(bv.eia(8770)) && (text.Length > 2))
            {
                text = text.Substring(1, text.Length - 2);

                // Searches the log buffer, and the first item whose label matches exactly supplies
                // reference_idx. When nothing matches, type and reference stay 0.
                if (!text.StartsWith(bv.eia(9499)))
                {
                    for (int i = 0; i < logbuffer.Count; i++)
                    {
                        if (text.Equals(((Data_Item)logbuffer[i]).label))
                        {
                            reference = ((Data_Item)logbuffer[i]).reference_idx;
                            type = 1;
                            break; //found type 1 data
                        }
                    }
                }
                else  //process flag
                {
                    // A name carrying the flag prefix loses its first character before the lookup,
                    // so the prefix is treated as one character wide.
                    text = text.Remove(0, 1);
                    for (int i = 0; i < Data_Item.FlagBuffer_Items.Count; i++)
                    {
                        if (text.Equals(Data_Item.FlagBuffer_Items[i]))
                        {
                            // Flags are numbered from 3000 by their position in FlagBuffer_Items,
                            // so the flag at index 2 becomes 3002.
                            reference = (ushort)(3000 + i);
                            type = 4;
                            break; //found type 4 flag
                        }
                    }
                }
            }
            else if (text.StartsWith(bv.eia(20314)) && (text.Length == 2)) //mathbuffer
            {
                // A marker followed by exactly one character refers to another slot.
                // Separate_Operation wrote 1-based numbers, so slot 0 appears as 1 and its
                // reference becomes 2001.
                text = text.Substring(1, 1);
                byte index = 0;
                // If that character is not a digit, TryParse leaves index at 0 and the reference
                // becomes 2000.
                byte.TryParse(text, out index);

                reference = (ushort)(2000 + index);

                type = 2;
            }
            else  //constant(or garbage)
            {   
                // Any text that parses as a ushort, from 0 to 65535, is a constant stored directly
                // as the reference. Negatives, decimals and larger numbers fail and give type 0.
                if (ushort.TryParse(text, out reference))
                {
                    type = 3;
                }
                else
                {
                    reference = 0;
                    type = 0;
                }
            }  
        }

        /// <summary>
        /// Resolves both operand strings and packs slot index. The opcode already in op[index]
        /// moves into the high bits, an operand layout code goes into the low three bits, and the
        /// two reference numbers go into operands.
        /// </summary>
        private static void Encode_Operation(int index, string o1, string o2)
        {
            byte type1 = 0, type2 = 0;
            ushort ref1 = 0, ref2 = 0;

            Parse_Operand(o1, out type1, out ref1);
            Parse_Operand(o2, out type2, out ref2);

            byte type = 0;

            // Layout codes: 1 when both operands are references of any kind, 2 for a constant then
            // a reference, 3 for a reference then a constant. Every other combination, including
            // two constants or any unresolved operand, stays 0.
            if ((type1 == 1 || type1 == 2 || type1 == 4) && (type2 == 1 || type2 == 2 || type2 == 4))
            {
                type = 1; //reference, reference
            }
            else if (type1 == 3 && (type2 == 1 || type2 == 2 || type2 == 4))
            {
                type = 2; //number, reference
            }
            else if ((type1 == 1 || type1 == 2 || type1 == 4) && type2 == 3)
            {
                type = 3; //reference, number
            }

            // One-argument opcodes 4 to 10 have no second operand, so a reference in the first
            // position alone is enough for layout 1.
            if ((op[index] >= 4 && op[index] <= 10) && (type1 == 1 || type1 == 2 || type1 == 4))
            {
                type = 1;
            }

            // Opcodes go up to 22, so the shifted value is at most 176, and adding a layout code
            // of at most 3 still fits a byte. For opcode 14 with layout 3, 14 << 3 is 112 and
            // adding 3 gives 115; Decode_Operation then gets 115 >> 3 = 14 and 115 & 7 = 3.
            op[index] = (byte)(op[index] << 3);
            op[index] = (byte)(op[index] + type);   //opcode in the high bits, operand type in the low 3 bits

            // Each slot owns two consecutive entries of operands, at index * 2 and index * 2 + 1.
            operands[index * 2] = ref1;
            operands[index * 2 + 1] = ref2;            
        }

        /// <summary>
        /// Rebuilds one equation string from a MATH_Channel's stored program. Each slot is decoded
        /// on its own, then marker references are replaced with the text of the slot they point to,
        /// working from the highest slot down.
        /// </summary>
        public static string Build_Equation_String(MATH_Channel _math)
        {
            string[] decoded = new string[6];
            string Ans = "";

            for (int i = 0; i < 6; i++)  //disassemble
            {
                // The channel's values overwrite the shared static arrays, so a later
                // Get_Data_Items_Units call describes this channel.
                op[i] = _math.op[i];
            }

            for (int i = 0; i < 12; i++)
            {
                operands[i] = _math.opsrc[i];
            }

            for (int i = 0; i < 6; i++)  //disassemble
            {
                decoded[i] = Decode_Operation(i);
            }

            // Starts from the last slot. While Ans is still empty, the loop takes the current slot
            // instead, so the highest non-empty slot becomes the outer expression. Parsing gives
            // outer groups higher slot numbers than the groups inside them, so walking downward
            // reaches nested slots after their parent. For "(x op (y op z))", Ans starts as slot 1
            // containing M1, and M1 is then replaced with slot 0's text.
            Ans = decoded[5];//just take last one, as the rest are nested
            for (int i = 5; i >= 0; i--)
            {               
                if (Ans.Length == 0)
                {
                    Ans = decoded[i];
                }

                // A decoded operation holds at most two operands, so checking the first and last
                // marker covers it; when both positions are equal, there is only one marker.
                int first_marker = decoded[i].IndexOf(bv.eia(20314));
                int last_marker = decoded[i].LastIndexOf(bv.eia(20314));
                int first_ref = 0;
                int last_ref = 0;                

                // first_marker > 0 holds for any real marker, because Format_Operation puts a wrapper
                // before it.
                if (first_marker > 0)
                {
                    // Only the single character after the marker is read, matching the one-digit
                    // slot numbers 1 to 6 that Separate_Operation writes.
                    int.TryParse(decoded[i].Substring(first_marker + 1, 1), out first_ref);
                }

                if (last_marker != first_marker && last_marker > 0)
                {
                    int.TryParse(decoded[i].Substring(last_marker + 1, 1), out last_ref);
                }                

                if (first_ref > 0)
                {
                    // The replacement runs on the whole accumulated string, so a marker brought in
                    // by an earlier substitution is expanded when the loop reaches that slot.
                    Ans = Ans.Replace(bv.eia(20314) + first_ref.ToString(), decoded[first_ref - 1]);
                }

                if ((last_marker != first_marker) && (last_ref > 0))
                {
                    Ans = Ans.Replace(bv.eia(20314) + last_ref.ToString(), decoded[last_ref - 1]);
                }
            }

            return Ans;
        }

        /// <summary>
        /// Converts one packed slot back to text. The high bits select the opcode, and the low
        /// three bits select how the two raw numbers in operands are read; Format_Operation then
        /// lays them out.
        /// </summary>
        private static string Decode_Operation(int index)
        {
            string result = "";
            string operand = "";
            string operand2 = "";

            int opcode = op[index] >> 3;

            if (opcode >= 0 && opcode < opcode_tokens.Count())
            {
                if ((op[index] & 7) == 1) //each type corresponds to how to interpretate the operand raw number
                {
                    // A reference is read by its range: below 2000 it is a data-item label from
                    // Get_Label between wrapper strings; from 2001 to 2999 it is the marker plus
                    // the slot number, so 2003 gives the marker and 3; from 3000 up it is a flag
                    // name when the index is inside FlagBuffer_Items. Out-of-range flag numbers
                    // leave the operand empty.
                    if (operands[index * 2] < 2000)
                    {
                        operand = bv.eia(8770) + Get_Label(operands[index * 2]) + bv.eia(8770);
                    }
                    else if (operands[index * 2] > 2000 && operands[index * 2] < 3000)
                    {
                        operand = bv.eia(20314) + (operands[index * 2] - 2000).ToString();
                    }
                    else if (operands[index * 2] >= 3000 && (operands[index * 2] - 3000) < Data_Item.FlagBuffer_Items.Count)
                    {
                        operand = bv.eia(8772) + Data_Item.FlagBuffer_Items[operands[index * 2] - 3000] + bv.eia(8770);
                    }

                    if (operands[index * 2 + 1] < 2000)
                    {
                        operand2 = bv.eia(8770) + Get_Label(operands[index * 2 + 1]) + bv.eia(8770);
                    }
                    else if (operands[index * 2 + 1] > 2000 && operands[index * 2 + 1] < 3000)
                    {
                        operand2 = bv.eia(20314) + (operands[index * 2 + 1] - 2000).ToString();
                    }
                    else if (operands[index * 2 + 1] >= 3000 && (operands[index * 2 + 1] - 3000) < Data_Item.FlagBuffer_Items.Count)
                    {
                        operand2 = bv.eia(8772) + Data_Item.FlagBuffer_Items[operands[index * 2 + 1] - 3000] + bv.eia(8770);
                    }

                }
                else if ((op[index] & 7) == 2)
                {
                    // Layout 2 prints the first operand as a plain number and resolves only the
                    // second as a reference.
                    operand = operands[index * 2].ToString();
                    if (operands[index * 2 + 1] < 2000)
                    {
                        operand2 = bv.eia(8770) + Get_Label(operands[index * 2 + 1]) + bv.eia(8770);
                    }
                    else if (operands[index * 2 + 1] > 2000 && operands[index * 2 + 1] < 3000)
                    {
                        operand2 = bv.eia(20314) + (operands[index * 2 + 1] - 2000).ToString();
                    }
                    else if (operands[index * 2 + 1] >= 3000 && (operands[index * 2 + 1] - 3000) < Data_Item.FlagBuffer_Items.Count)
                    {
                        operand2 = bv.eia(8772) + Data_Item.FlagBuffer_Items[operands[index * 2 + 1] - 3000] + bv.eia(8770);
                    }
                }
                else if ((op[index] & 7) == 3)
                {

                    if (operands[index * 2] < 2000)
                    {
                        operand = bv.eia(8770) + Get_Label(operands[index * 2]) + bv.eia(8770);
                    }
                    else if (operands[index * 2] > 2000 && operands[index * 2] < 3000)
                    {
                        operand = bv.eia(20314) + (operands[index * 2] - 2000).ToString();
                    }
                    else if (operands[index * 2] >= 3000 && (operands[index * 2] - 3000) < Data_Item.FlagBuffer_Items.Count)
                    {
                        operand = bv.eia(8772) + Data_Item.FlagBuffer_Items[operands[index * 2] - 3000] + bv.eia(8770);
                    }

                    // Layout 3 resolves the first operand and prints the second as a plain number.
                    operand2 = operands[index * 2 + 1].ToString();
                }

                // With layout 0 or any other low-bit value, both operand strings stay empty, but
                // the opcode is still formatted.
                result = Format_Operation(opcode, operand, operand2);
            }
            // A byte of 0, which is opcode 0 with layout 0, is how an unused slot reads, so it
            // decodes to an empty string.
            if (op[index] == 0)
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Lays out one opcode and its operand strings as text, then wraps the result in the two
        /// strings that Parse_Operation strips first. An opcode outside 0 to 22 yields only the
        /// wrappers.
        /// </summary>
        private static string Format_Operation(int opcode, string operand, string operand2)
        {
            string result = "";
            switch (opcode)
            {
                // Infix opcodes place an operator string between the operands; these strings come
                // from ids that differ from the ones in opcode_tokens.
                case 0:
                    result = operand + bv.eia(9501) + operand2;
                    break;
                case 1:
                    result = operand + bv.eia(9489) + operand2;
                    break;
                case 2:
                    result = operand + bv.eia(9493) + operand2;
                    break;
                case 3:
                    result = operand + bv.eia(9481) + operand2;
                    break;
                case 4:
                    // One-argument opcodes use the same leading and closing strings that
                    // Parse_Operation searches for, around the first operand only; operand2 is
                    // ignored.
                    result = bv.eia(9013) + operand + bv.eia(26295);
                    break;
                case 5:
                    result = bv.eia(9000) + operand + bv.eia(26295);
                    break;
                case 6:
                    result = bv.eia(9007) + operand + bv.eia(26295);
                    break;
                case 7:
                    result = bv.eia(8994) + operand + bv.eia(26295);
                    break;
                case 8:
                    result = bv.eia(8985) + operand + bv.eia(26295);
                    break;
                case 9:
                    result = bv.eia(8988) + operand + bv.eia(26295);
                    break;
                case 10:
                    result = bv.eia(8978) + operand + bv.eia(26295);
                    break;
                case 11:
                    result = operand + bv.eia(15941) + operand2;
                    break;
                case 12:
                    result = operand + bv.eia(9485) + operand2;
                    break;
                case 13:
                    result = operand + bv.eia(15932) + operand2;
                    break;
                case 14:
                    // Two-argument opcodes put the separator string, the one Parse_Operation
                    // splits on, between the arguments.
                    result = bv.eia(8969) + operand + bv.eia(18288) + operand2 + bv.eia(26295);
                    break;
                case 15:
                    result = bv.eia(8972) + operand + bv.eia(18288) + operand2 + bv.eia(26295);
                    break;
                case 16:
                    result = bv.eia(8962) + operand + bv.eia(18288) + operand2 + bv.eia(26295);
                    break;
                case 17:
                    result = bv.eia(8441) + operand + bv.eia(18288) + operand2 + bv.eia(26295);
                    break;
                case 18:
                    result = bv.eia(8444) + operand + bv.eia(18288) + operand2 + bv.eia(26295);
                    break;
                case 19:
                    result = bv.eia(8435) + operand + bv.eia(18288) + operand2 + bv.eia(26295);
                    break;
                case 20:
                    result = operand + bv.eia(9473) + operand2;
                    break;
                case 21:
                    result = operand + bv.eia(24528) + operand2;
                    break;
                case 22:
                    result = bv.eia(8427) + operand + bv.eia(18288) + operand2 + bv.eia(26295);
                    break;
            }
            // The wrappers are added after every case, so nested slots spliced in by
            // Build_Equation_String keep their own wrappers.
            result = result.Insert(0, bv.eia(13616));
            result = result + bv.eia(26196);
            return result;
        }

        /// <summary>
        /// Lists the label and INTERNAL_UNITS of each data item referenced by the current op and
        /// operands arrays, after a fixed opening string. Only operand positions that the layout
        /// code marks as references and that are below 2000 are looked up, so constants, markers
        /// and flags add nothing.
        /// </summary>
        public static string Get_Data_Items_Units()
        {
            string result = bv.eia(9477);
            for (int i = 0; i < 6; i++)
            {
                if ((op[i] & 7) == 1)
                {
                    if (operands[i * 2] < 2000)
                    {
                        // The first log-buffer item with a matching reference_idx is used. A data
                        // item that appears in several operands is listed once for each
                        // appearance.
                        for (int ii = 0; ii < logbuffer.Count; ii++)
                        {
                            if ((((Data_Item)logbuffer[ii]).reference_idx == (operands[i * 2])))
                            {
                                result = result + bv.eia(11002) + ((Data_Item)logbuffer[ii]).label + bv.eia(31162) + ((Data_Item)logbuffer[ii]).INTERNAL_UNITS + bv.eia(11004);
                                break;
                            }
                        }
                    }
                    if (operands[i * 2 + 1] < 2000)
                    {
                        for (int ii = 0; ii < logbuffer.Count; ii++)
                        {
                            if ((((Data_Item)logbuffer[ii]).reference_idx == (operands[i * 2 + 1])))
                            {
                                result = result + bv.eia(11002) + ((Data_Item)logbuffer[ii]).label + bv.eia(31162) + ((Data_Item)logbuffer[ii]).INTERNAL_UNITS + bv.eia(11004);
                                break;
                            }
                        }
                    }
                }
                else if ((op[i] & 7) == 2)
                {

                    // Layout 2 means the first operand is a constant, so only the second is
                    // checked.
                    if (operands[i * 2 + 1] < 2000)
                    {
                        for (int ii = 0; ii < logbuffer.Count; ii++)
                        {
                            if ((((Data_Item)logbuffer[ii]).reference_idx == (operands[i * 2 + 1])))
                            {
                                result = result + bv.eia(11002) + ((Data_Item)logbuffer[ii]).label + bv.eia(31162) + ((Data_Item)logbuffer[ii]).INTERNAL_UNITS + bv.eia(11004);
                                break;
                            }
                        }
                    }
                }
                else if ((op[i] & 7) == 3)
                {
                    // Layout 3 means the second operand is a constant, so only the first is
                    // checked.
                    if (operands[i * 2] < 2000)
                    {
                        for (int ii = 0; ii < logbuffer.Count; ii++)
                        {
                            if ((((Data_Item)logbuffer[ii]).reference_idx == (operands[i * 2])))
                            {
                                result = result + bv.eia(11002) + ((Data_Item)logbuffer[ii]).label + bv.eia(31162) + ((Data_Item)logbuffer[ii]).INTERNAL_UNITS + bv.eia(11004);
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the label of the first Data_Item whose reference_idx equals reference.
        /// </summary>
        private static string Get_Label(int reference)
        {
            // When no item matches, the text is a fixed prefix plus the number, so an unknown
            // reference still appears in the rebuilt equation.
            string result = bv.eia(16105) + reference.ToString();
            for (int i = 0; i < logbuffer.Count; i++)
            {
                if (((Data_Item)logbuffer[i]).reference_idx == reference)
                {
                    return ((Data_Item)logbuffer[i]).label;
                }
            }

            return result;
        }

        /// <summary>
        /// Six packed operation slots, each holding opcode &lt;&lt; 3 plus a layout code. The array
        /// is public and is read by callers and replaced by Build_Equation_String.
        /// </summary>
        public static byte[] op = new byte[6];
        /// <summary>
        /// Two raw operand numbers per slot, at positions index * 2 and index * 2 + 1.
        /// </summary>
        public static ushort[] operands = new ushort[12];
        /// <summary>
        /// Number of groups stored in operations; Separate_Operation stops adding once it reaches
        /// six.
        /// </summary>
        private static int operation_count = 0; //number of separate operations
        /// <summary>
        /// Bracket texts cut out by Separate_Operation in the order found, deepest level first.
        /// Evaluate_Equation reads only the first operation_count entries, so older text past that
        /// point is ignored.
        /// </summary>
        private static string[] operations = new string[6];
        /// <summary>
        /// Display token for each opcode from 0 to 22, indexed by opcode number; the entries for
        /// the infix opcodes are the same strings Parse_Operation searches for.
        /// </summary>
        private static string[] opcode_tokens = new string[] { bv.eia(14030), bv.eia(24532), bv.eia(9011), bv.eia(31160), bv.eia(24532), bv.eia(10993), bv.eia(10997), bv.eia(10985), bv.eia(10989), bv.eia(10977), bv.eia(10980), bv.eia(15897), bv.eia(15881), bv.eia(15900), bv.eia(10968), bv.eia(10972), bv.eia(20304), bv.eia(20316), bv.eia(10963), bv.eia(10967), bv.eia(8425), bv.eia(13108), bv.eia(10954) };

        /// <summary>
        /// Result codes for the bracket check and for Separate_Operation.
        /// </summary>
        private enum Opcode
        {
            None, Bracket, Bracket_Close, Separate, Separate_Overflow
        }

        /// <summary>
        /// Replaced by Set_LogBuffer; until then every lookup searches this empty list and finds
        /// nothing.
        /// </summary>
        private static List<object> logbuffer = new List<object>(); //logbuffer
    }
}
