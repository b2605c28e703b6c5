/*
 * Keeps a compiled program's literal values in one ordered list, where the index returned by Get
 * is how instructions refer to a constant. Alongside each value the list holds the type name it
 * needs, and for other types its string form, added before the value itself. That ordering lets
 * Save write every entry as an index to an earlier type-name entry plus a payload, and lets Load
 * rebuild the list in one forward pass. Save and Load must therefore keep the same entry order and
 * payload layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SourceCode.Expressions.Sceil
{
    /// <summary>
    /// Represents a simple Constant Table that stores values inside an array.<br />
    /// The order in which elements are placed inside this class <em>influences deserialization</em>.
    /// </summary>
    public class ConstantTable
    {
        /// <summary>
        /// Returns the raw entry, which may be a type name or string form as well as a program
        /// constant; an index outside the list throws from List.
        /// </summary>
        public IComparable this[int index]
        {
            get
            {
                return _constants[index];
            }
        }

        /// <summary>
        /// Mixed list of type names, string forms and values; Load replaces it outright.
        /// </summary>
        private List<IComparable> _constants = new List<IComparable>();

        /// <summary>
        /// Load reads the first entry as a String whose type index is 0, so the entry placed here
        /// describes itself.
        /// </summary>
        public ConstantTable()
        {
            _constants.Add("String"); //slot 0 holds the String type name so that the first entry can be loaded
        }

        /// <summary>
        /// Returns the index of value, adding it when absent. Integral values are widened to Int64
        /// first, so 5 and 5L share one slot. Trace on a new table: Get(5) adds "Integer" at 1,
        /// finds no 5L, appends it and returns 2, giving ["String","Integer",5L]. A second Get(5)
        /// returns 2 and adds nothing.
        /// </summary>
        public int Get(IComparable value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            value = (IComparable)value.NormalizeType();
            string typeName = value.GetType().FullName.AliasType();

            // A placeholder needs two names: "Placeholder" for its own entry and the aliased name
            // of the type it stands for, which Save writes as its payload.
            if (value.GetType().Equals(typeof(Placeholder)))
            {
                if (!_constants.Contains(typeName))
                {
                    _constants.Add(typeName);
                }

                typeName = ((Placeholder)value).Type.AliasType();
            }

            if (!_constants.Contains(typeName))
            {
                _constants.Add(typeName);
            }

            // IndexOf uses Equals, so equal values of one type reuse a slot, and a string constant
            // equal to a stored type name returns that name's slot.
            int result = _constants.IndexOf(value);
            if (result == -1)
            {
                switch (value.GetType().FullName.AliasType())
                {
                    case "String":
                    case "Integer":
                    case "Single":
                    case "Double":
                    case "Decimal":
                    case "DateTime":
                    case "Placeholder":
                    case "Boolean":
                        break;

                    // Types outside the built-in set are saved only as the index of their string
                    // form, so that form must be stored before the value.
                    default:
                        string stringForm = value.ToString();
                        if (!_constants.Contains(stringForm))
                        {
                            _constants.Add(stringForm);
                        }
                        break;
                }

                // Count before Add is the index the value will occupy.
                result = _constants.Count;
                _constants.Add(value);
            }

            return result;
        }

        /// <summary>
        /// Used by Save, where Get has already stored every name looked up; an absent entry raises
        /// KeyNotFoundException.
        /// </summary>
        private int GetExplicit(IComparable value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            int index = _constants.IndexOf(value);
            if (index == -1)
            {
                throw new KeyNotFoundException();
            }

            return index;
        }

        public void Load(Stream source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (!source.CanRead)
            {
                throw new ArgumentOutOfRangeException("source", Properties.Resources.Ex_Sceil_StreamNotReadable);
            }

            // The list is replaced rather than cleared, so the constructor's slot is discarded and
            // every entry comes from the stream.
            int constantCount = source.ReadVarInt32();
            _constants = new List<IComparable>(constantCount);

            for (int i = 0; i < constantCount; i++)
            {
                LoadEntry(source);
            }
        }

        private void LoadEntry(Stream source)
        {
            int constantTypeIndex = source.ReadVarInt32();
            string constantType = null;

            // The first entry has no earlier type name to point at, so it is read as a String
            // whatever the index read above; Save writes that index as 0.
            if (_constants.Count == 0)
            {
                constantType = "String";
            }
            else
            {
                constantType = (string)_constants[constantTypeIndex];
            }

            ReadConstantEntry(constantType, source);
        }

        /// <summary>
        /// Each case reverses the matching branch of Save, and the result is appended so later
        /// entries can refer to it by index.
        /// </summary>
        private void ReadConstantEntry(string constantType, Stream source)
        {
            IComparable constant;

            switch (constantType)
            {
                case "String":
                    // The length is a UTF-8 byte count, not a character count.
                    int stringLength = source.ReadVarInt32();
                    constant = Encoding.UTF8.GetString(source.ReadBytes(stringLength), 0, stringLength);
                    break;

                case "Integer":
                    constant = source.ReadVarInt64();
                    break;

                case "Single":
                    // BitConverter uses the machine's byte order on both the save and load side.
                    constant = BitConverter.ToSingle(source.ReadBytes(4), 0);
                    break;

                case "Double":
                    constant = BitConverter.ToDouble(source.ReadBytes(8), 0);
                    break;

                case "Decimal":
                    // The four integers follow the Decimal.GetBits layout: three words of the
                    // 96-bit integer, low to high, then a flags word holding sign and scale.
                    constant =
                        new Decimal
                        (
                            new Int32[4]
                            {
                                source.ReadVarInt32(),
                                source.ReadVarInt32(),
                                source.ReadVarInt32(),
                                source.ReadVarInt32()
                            }
                        );

                    break;

                case "DateTime":
                    int year = source.ReadVarInt32();
                    int month = source.ReadVarInt32();
                    int day = source.ReadVarInt32();
                    int hour = source.ReadVarInt32();
                    int minute = source.ReadVarInt32();
                    int second = source.ReadVarInt32();
                    int milisecond = source.ReadVarInt32();

                    // Components are stored in UTC; the value comes back converted to local time,
                    // and nothing below a millisecond is in the stream.
                    constant = new DateTime(year, month, day, hour, minute, second, milisecond, DateTimeKind.Utc).ToLocalTime();
                    break;

                case "Placeholder":
                    // The first varint indexes the earlier entry naming the placeholder's type,
                    // the second is the placeholder's index.
                    constantType = (string)_constants[source.ReadVarInt32()];
                    constant = new Placeholder(constantType.DeAliasType(), source.ReadVarInt32());
                    break;

                case "Boolean":
                    constant = (source.ReadSingleByte() == 1);
                    break;

                default:
                    // Other types are named by full type name, which Type.GetType resolves, and
                    // are rebuilt by passing their stored string form to a constructor taking one
                    // string.
                    Type type = Type.GetType(constantType);
                    if (type != null && !typeof(IComparable).IsAssignableFrom(type))
                    {
                        throw new InvalidCastException();
                    }
                    string stringContent = (string)_constants[source.ReadVarInt32()];
                    constant = (IComparable)Activator.CreateInstance(type, stringContent);
                    break;
            }

            _constants.Add(constant);
        }

        public void Save(Stream destination)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            if (!destination.CanWrite)
            {
                throw new ArgumentOutOfRangeException("destination", Properties.Resources.Ex_Sceil_StreamNotWriteable);
            }

            // The count comes first so Load knows how many entries follow.
            destination.WriteVarInt(_constants.Count);

            for (int i = 0; i < _constants.Count; i++)
            {
                // Normalizing again maps any integral entry to Int64, so the Integer branch can
                // unbox it as long.
                IComparable constant = (IComparable)_constants[i].NormalizeType();
                string constantType = constant.GetType().FullName.AliasType();

                // Every entry starts with the index of its type name; for slot 0 this is 0,
                // pointing at itself.
                destination.WriteVarInt(GetExplicit(constantType));

                if (constantType == "String")
                {
                    destination.WriteVarInt(Encoding.UTF8.GetByteCount((string)constant));
                    destination.Write(Encoding.UTF8.GetBytes((string)constant));
                    continue;
                }

                if (constantType == "Integer")
                {
                    destination.WriteVarInt((long)constant);
                    continue;
                }

                if (constantType == "Single")
                {
                    destination.Write(BitConverter.GetBytes((Single)constant));
                    continue;
                }

                if (constantType == "Double")
                {
                    destination.Write(BitConverter.GetBytes((Double)constant));
                    continue;
                }

                if (constantType == "Decimal")
                {
                    Int32[] bits = Decimal.GetBits((Decimal)constant);
                    // Negative words such as a sign-bearing flags word go through the ulong path
                    // and take ten bytes; ReadVarInt32 drops the high bits when reading them back.
                    destination.WriteVarInt(bits[0]);
                    destination.WriteVarInt(bits[1]);
                    destination.WriteVarInt(bits[2]);
                    destination.WriteVarInt(bits[3]);
                    continue;
                }

                if (constantType == "DateTime")
                {
                    // Converted to UTC to match the conversion back in ReadConstantEntry.
                    DateTime dateTime = ((DateTime)constant).ToUniversalTime();

                    destination.WriteVarInt(dateTime.Year);
                    destination.WriteVarInt(dateTime.Month);
                    destination.WriteVarInt(dateTime.Day);
                    destination.WriteVarInt(dateTime.Hour);
                    destination.WriteVarInt(dateTime.Minute);
                    destination.WriteVarInt(dateTime.Second);
                    destination.WriteVarInt(dateTime.Millisecond);
                    continue;
                }

                if (constantType == "Placeholder")
                {
                    Placeholder placeholder = (Placeholder)constant;

                    destination.WriteVarInt(GetExplicit(placeholder.Type.AliasType()));
                    destination.WriteVarInt(placeholder.Index);
                    continue;
                }

                if (constantType == "Boolean")
                {
                    // Load treats only the byte 1 as true.
                    destination.WriteByte((bool)constant ? (byte)1 : (byte)0);
                    continue;
                }

                //any other data type is stored through its string form
                destination.WriteVarInt(GetExplicit(constant.ToString()));
            }
        }
    }
}
