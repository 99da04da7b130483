/*
 * Provides the shared base for every DAQ function the program shows, plus the two small data
 * holders it uses. Property pairs a display name with a list of allowed string values; Feature
 * names a device capability, its value kind and the object that owns it. A subclass constructor
 * must set m_ctrl and fill m_features. After that, the typed getters find a Feature by name, read
 * the same-named public property from its owner by reflection and convert it, returning a default
 * instead of throwing. Device selection goes through m_ctrl, either from a parsed
 * "description/moduleN" string or directly.
 */
using System;
using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    /// <summary>
    /// Holds one editable setting: its name, shown through ToString, and its allowed values, which
    /// callers fill through the Values list.
    /// </summary>
    public class Property
    {
        public Property(string name)
        {
            m_propertyName = name;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers add values to it directly.
        /// </summary>
        public List<string> Values { get { return m_values; } }

        public override string ToString()
        {
            return m_propertyName;
        }

        string m_propertyName;
        List<string> m_values = new List<string>();
    }

    /// <summary>
    /// Describes one readable capability. Name is also the property name looked up on Owner by
    /// reflection, and DataType decides which typed getter accepts the entry.
    /// </summary>
    public class Feature
    {
        public Feature(string name, DataType type, object owner)
        {
            m_name = name;
            m_dataType = type;
            m_owner = owner;
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public DataType DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }

        public object Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        public override string ToString()
        {
            return m_name;
        }

        string m_name;
        DataType m_dataType;
        /// <summary>
        /// The object whose public property is read; a null Owner makes every getter return its
        /// default.
        /// </summary>
        object m_owner;
    }

    public abstract class Function
    {
        protected Function() { }

        public abstract Property[] Properties { get;  }

        public abstract FunctionName Name { get; }

        /// <summary>
        /// Returns the shared array itself, so changing its entries would change the display names
        /// and name lookups of every function.
        /// </summary>
        public static string[] All_Function_Names
        {
            get { return function_names; }
        }

        /// <summary>
        /// Maps a display name back to its FunctionName by position in function_names. This relies
        /// on the array order matching the enum's numeric values. For example, "Static AO" at index
        /// 2 maps to enum value 2. An unknown name falls back to InstantAI rather than failing.
        /// </summary>
        public static FunctionName ConvertToFunctionName(string name)
        {
            FunctionName funcName = FunctionName.InstantAI;
            for (int i = 0; i < function_names.Length; i++)
            {
                if (function_names[i] == name)
                {
                    funcName = (FunctionName)i;
                    // Stops at the first match, so only the first equal name counts.
                    break;
                }
            }
            return funcName;
        }

        /// <summary>
        /// Bit flags combined in MathInterval.Type; a value of zero means neither end is marked.
        /// </summary>
        private const int IntervalBoundless = 0x0;
        private const int IntervalUpperClose = 0x1;
        private const int IntervalUpperOpen = 0x2;
        private const int IntervalLowerClose = 0x4;
        private const int IntervalLowerOpen = 0x8;

        /// <summary>
        /// Formats an interval as min,max wrapped in brackets: a closed end gets a square bracket,
        /// an open end a round one, and a boundless interval (Type 0) gets round brackets on both
        /// ends. For Type 0x4|0x2 = 6 with Min 0 and Max 10, the lower-close test adds '[' and the
        /// upper-open test adds ')', giving "[0,10)". Type 0x5 would give "[0,10]".
        /// </summary>
        private static string BuildRangeStr(MathInterval range)
        {
            string s = range.Min.ToString() + ',' + range.Max.ToString();
            if (((range.Type & IntervalLowerOpen) != 0) || range.Type == IntervalBoundless)
                s = '(' + s;
            if ((range.Type & IntervalLowerClose) != 0)
                s = '[' + s;
            if ((range.Type & IntervalUpperOpen) != 0 || range.Type == IntervalBoundless)
                s += ')';
            if ((range.Type & IntervalUpperClose) != 0)
                s += ']';
            return s;
        }

        public abstract string Mask { get; }

        /// <summary>
        /// Returns a copy, so callers cannot add or remove entries of m_features.
        /// </summary>
        public Feature[] Features
        {
            get { return m_features.ToArray(); }
        }

        /// <summary>
        /// Every typed getter follows the same steps. It scans m_features for the name and checks
        /// that the entry exists, has an owner and carries the matching DataType. It then reads the
        /// owner's public property of that name by reflection and converts it. Any failure yields
        /// the default, here 0, so a 0 result does not show whether the feature was missing or
        /// really zero.
        /// </summary>
        public virtual Int32 GetFeatureValue_Int32(string featureName)
        {
            Feature feature = null;
            // The loop has no break, so when two entries share a name the last one wins.
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.Int32Type)
            {
                return 0;
            }
            else
            {
                try
                {
                    // GetProperty returns null when no public property has this name; GetValue
                    // then throws, and the catch returns 0.
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    return Convert.ToInt32(propertyValue);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same steps as the Int32 getter, returning 0.0 on any failure.
        /// </summary>
        public virtual Double GetFeatureValue_Double(string featureName)
        {
            Feature feature = null;
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.DoubleType)
            {
                return 0.0;
            }
            else
            {
                try
                {
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    return Convert.ToDouble(propertyValue);
                }
                catch (Exception)
                {
                    return 0.0;
                }
            }
        }

        /// <summary>
        /// Same steps as the Int32 getter; false is returned both for a real false and for any
        /// failure.
        /// </summary>
        public virtual bool GetFeatureValue_Bool(string featureName)
        {
            Feature feature = null;
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.BoolType)
            {
                return false;
            }
            else
            {
                try
                {
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    return Convert.ToBoolean(propertyValue);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same steps for Uint8Type; Convert.ToByte throws for values outside 0 to 255, which also
        /// ends in 0.
        /// </summary>
        public virtual byte GetFeatureValue_Uint8(string featureName)
        {
            Feature feature = null;
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.Uint8Type)
            {
                return 0;
            }
            else
            {
                try
                {
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    return Convert.ToByte(propertyValue);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns "" when the feature cannot be read. Otherwise the value is formatted by its
        /// runtime kind: a MathInterval becomes bracketed range text, an enum becomes the library's
        /// display text for its type name and integer value, and anything else goes through
        /// Convert.ToString.
        /// </summary>
        public virtual string GetFeatureValue_String(string featureName)
        {
            Feature feature = null;
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.StringType)
            {
                return "";
            }
            else
            {
                try
                {
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    if (propertyValue is MathInterval)
                    {
                        return BuildRangeStr((MathInterval)propertyValue);
                    }
                    if (propertyValue is Enum)
                    {
                        return BDaqApi.AdxEnumToString(propertyValue.GetType().Name ,Convert.ToInt32(propertyValue));
                    }
                    return Convert.ToString(propertyValue);
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Accepts only a one-dimensional array whose element type is an enum. Each element is
        /// turned into text from the enum type name and its integer value, keeping the array order.
        /// Returns null for every failure, including a property whose value is null.
        /// </summary>
        public virtual string[] GetFeatureValue_StringArray(string featureName)
        {
            Feature feature = null;
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.StringArrayType)
            {
                return null;
            }
            else
            {
                try
                {
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    if (propertyValue == null || !propertyValue.GetType().IsArray || !propertyValue.GetType().GetElementType().IsEnum)
                    {
                        return null;
                    }
                    Type enumtype = propertyValue.GetType().GetElementType();
                    Array enumElements = propertyValue as Array;
                    if (enumElements.Rank != 1)
                    {
                        return null;
                    }
                    List<string> stringElements = new List<string>();
                    for (int i = 0; i < enumElements.Length; i++)
                    {
                        object e = enumElements.GetValue(i);
                        string buf = BDaqApi.AdxEnumToString(enumtype.Name, Convert.ToInt32(e));
                        stringElements.Add(buf);
                    }
                    return stringElements.ToArray();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Requires a one-dimensional Int32 array and returns a new array with the same values in
        /// the same order; returns null on any mismatch or error.
        /// </summary>
        public virtual Int32[] GetFeatureValue_Int32Array(string featureName)
        {
            Feature feature = null;
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.Int32ArrayType)
            {
                return null;
            }
            else
            {
                try
                {
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    if (propertyValue == null || !propertyValue.GetType().IsArray || propertyValue.GetType().GetElementType() != typeof(Int32))
                    {
                        return null;
                    }
                    Array arrayElements = propertyValue as Array;
                    if (arrayElements.Rank != 1)
                    {
                        return null;
                    }
                    List<Int32> intElements = new List<Int32>();
                    for (int i = 0; i < arrayElements.Length; i++)
                    {
                        object e = arrayElements.GetValue(i);
                        intElements.Add(Convert.ToInt32(e));
                    }
                    return intElements.ToArray();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same as the Int32 array getter, for byte arrays.
        /// </summary>
        public virtual Byte[] GetFeatureValue_Uint8Array(string featureName)
        {
            Feature feature = null;
            foreach (Feature f in m_features)
            {
                if (f.Name == featureName)
                {
                    feature = f;
                }
            }
            if (feature == null || feature.Owner == null || feature.DataType != DataType.Uint8ArrayType)
            {
                return null;
            }
            else
            {
                try
                {
                    object propertyValue = feature.Owner.GetType().GetProperty(feature.Name).GetValue(feature.Owner, null);
                    if (propertyValue == null || !propertyValue.GetType().IsArray || propertyValue.GetType().GetElementType() != typeof(Byte))
                    {
                        return null;
                    }
                    Array arrayElements = propertyValue as Array;
                    if (arrayElements.Rank != 1)
                    {
                        return null;
                    }
                    List<Byte> byteElements = new List<Byte>();
                    for (int i = 0; i < arrayElements.Length; i++)
                    {
                        object e = arrayElements.GetValue(i);
                        byteElements.Add(Convert.ToByte(e));
                    }
                    return byteElements.ToArray();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Parses "description/moduleN" and selects that device on the control in read mode. For
        /// "Demo/module3", the split gives "Demo" and "module3", the prefix is stripped to leave
        /// "3", and address 3 is used with description "Demo". An empty string, anything without
        /// exactly one '/', a second part not starting with "module" or a non-numeric suffix
        /// returns false before the control is touched. An exception from the control also gives
        /// false.
        /// </summary>
        public bool setSelectedDevice(string device)
        {
            if (device.Length == 0)
            {
                return false;
            }
            string[] dev = device.Split(new char[] { '/' });
            string prefix = "module";
            if (dev.Length != 2 || !dev[1].StartsWith(prefix))
            {
                return false;
            }

            string buffDescription = dev[0];
            int buffAddress = 0;
            if (!Int32.TryParse(dev[1].Substring(prefix.Length), out buffAddress))
            {
                return false;
            }
            try
            {
                m_ctrl.SelectedDevice = new DeviceInformation(-1, buffDescription, AccessMode.ModeRead, buffAddress);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the control's device list into a new array on each read.
        /// </summary>
        public DeviceTreeNode[] SupportedDevices
        {
            get { return m_ctrl.SupportedDevices.ToArray(); }
        }

        /// <summary>
        /// The setter passes exceptions from the control on to the caller, whereas
        /// setSelectedDevice turns them into false.
        /// </summary>
        public DeviceInformation SelectedDevice
        {
            get { return m_ctrl.SelectedDevice; }
            set 
            {
                try
                {
                    m_ctrl.SelectedDevice = value;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Display names indexed by FunctionName's numeric value. The subclass ToString overrides
        /// and ConvertToFunctionName both depend on this order, so each name must sit at the
        /// position of its enum value.
        /// </summary>
        protected static string[] function_names = { "Instant AI",
                                                     "Waveform AI",
                                                     "Static AO",
                                                     "Buffered AO",
                                                     "Static DI",
                                                     "Static DO",
                                                     "Event Counter",
                                                     "Frequency Measurement",
                                                     "Pulse Width Measurement",
                                                     "Pulse Output with Timer Interrupt",
                                                     "Delayed Pulse Generation",
                                                     "PWM Output",
                                                     "UpDown Counter",
                                                     "Buffered Event Counter",
                                                     "Buffered Pulse Width Measurement",
                                                     "Buffered PWM Output",
                                                     "Buffered UpDown Counter"};

        /// <summary>
        /// Working list that each Properties getter clears and refills before copying it out;
        /// shared by all reads on one instance.
        /// </summary>
        protected List<Property> m_properties = new List<Property>();
        /// <summary>
        /// Set by each subclass constructor to the control it owns; the device members dereference
        /// it.
        /// </summary>
        protected DaqCtrlBase m_ctrl;
        /// <summary>
        /// Filled once by the subclass constructor from a features builder; the typed getters
        /// search it by name.
        /// </summary>
        protected List<Feature> m_features = new List<Feature>();
    }
}
