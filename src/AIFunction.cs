/*
 * Exposes what a DAQ device offers for analog input, in an instant mode and a waveform mode, for
 * display and editing. AIFeaturesBuilder turns an AiFeatures object into a list of Feature
 * entries, each naming one of its properties and the kind of value it holds. Each function class
 * builds that list once in its constructor into the inherited m_features, which the base class
 * getters later read by reflection. Each class owns one control object and hands it to the base
 * through m_ctrl so device selection works. Whenever Properties is read, the class rebuilds its
 * list of editable settings and their allowed values from the control's current features.
 */
using System;
using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    class AIFeaturesBuilder
    {
        /// <summary>
        /// Each name must match a public property of the features object exactly, because the base
        /// class getters look it up by that string through reflection; a misspelt name only ever
        /// yields the getter's default value. The DataType tag decides which typed getter will
        /// return the value; the other getters return their default for this entry.
        /// </summary>
        public static Feature[] Build(AiFeatures instance, FunctionName functionName)
        {
            List<Feature> featureList = new List<Feature>();
            // The owner given to every entry is the features object itself, so reflection reads
            // properties of AiFeatures, not of the control.
            featureList.Add(new Feature("Resolution", DataType.Int32Type, instance));
            featureList.Add(new Feature("DataSize", DataType.Int32Type, instance));
            featureList.Add(new Feature("DataMask", DataType.Int32Type, instance));
            // TimestampResolution is the only Double entry, read through GetFeatureValue_Double.
            featureList.Add(new Feature("TimestampResolution", DataType.DoubleType, instance));
            featureList.Add(new Feature("ChannelCountMax", DataType.Int32Type, instance));
            // StringArrayType entries are read as enum arrays and turned into one display string
            // per element.
            featureList.Add(new Feature("ConnectionTypes", DataType.StringArrayType, instance));
            featureList.Add(new Feature("OverallConnection", DataType.BoolType, instance));
            featureList.Add(new Feature("ValueRanges", DataType.StringArrayType, instance));
            featureList.Add(new Feature("OverallValueRange", DataType.BoolType, instance));
            featureList.Add(new Feature("BurnoutReturnTypes", DataType.StringArrayType, instance));
            featureList.Add(new Feature("CouplingTypes", DataType.StringArrayType, instance));
            featureList.Add(new Feature("IepeTypes", DataType.StringArrayType, instance));
            featureList.Add(new Feature("ImpedanceTypes", DataType.StringArrayType, instance));
            featureList.Add(new Feature("FilterTypes", DataType.StringArrayType, instance));
            featureList.Add(new Feature("ThermoSupported", DataType.BoolType, instance));
            // CjcChannels is the only integer-array entry, read through
            // GetFeatureValue_Int32Array.
            featureList.Add(new Feature("CjcChannels", DataType.Int32ArrayType, instance));
            // Only the waveform function gets the buffered and trigger entries, so InstantAI
            // yields the 16 common entries and WaveformAI yields 37. Any other function name also
            // gets just the common 16.
            if(functionName == FunctionName.WaveformAI)
            {
                featureList.Add(new Feature("BufferedAiSupported", DataType.BoolType, instance));
                featureList.Add(new Feature("SamplingMethod", DataType.StringType, instance));
                featureList.Add(new Feature("ChannelStartBase", DataType.Int32Type, instance));
                featureList.Add(new Feature("ChannelCountBase", DataType.Int32Type, instance));
                featureList.Add(new Feature("ConvertClockSources", DataType.StringArrayType, instance));
                // Range entries are tagged StringType; when the property's value is a
                // MathInterval, the string getter formats it as interval text such as [min,max).
                featureList.Add(new Feature("ConvertClockRange", DataType.StringType, instance));
                // WaveformAiFunction.Properties uses this same count to decide how many numbered
                // trigger groups to list.
                featureList.Add(new Feature("TriggerCount", DataType.Int32Type, instance));
                featureList.Add(new Feature("Retriggerable", DataType.BoolType, instance));
                featureList.Add(new Feature("TriggerFilterTypes", DataType.StringArrayType, instance));
                featureList.Add(new Feature("TriggerSources", DataType.StringArrayType, instance));
                featureList.Add(new Feature("TriggerActions", DataType.StringArrayType, instance));
                featureList.Add(new Feature("TriggerDelayRange", DataType.StringType, instance));
                featureList.Add(new Feature("Trigger1Sources", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger1Actions", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger1DelayRange", DataType.StringType, instance));
                featureList.Add(new Feature("Trigger2Sources", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger2Actions", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger2DelayRange", DataType.StringType, instance));
                featureList.Add(new Feature("Trigger3Sources", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger3Actions", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger3DelayRange", DataType.StringType, instance));
            }
            // Returns a new array on each call, which the caller appends to its own feature list.
            return featureList.ToArray();
        }
    }

    /// <summary>
    /// Analog input read on demand; its property list has no clock or trigger entries.
    /// </summary>
    public class InstantAiFunction : Function
    {
        /// <summary>
        /// m_instantAiCtrl is created by its field initializer, which runs before this body, so
        /// both lines see a live control. Assigning m_ctrl is what lets the base class select a
        /// device and list the supported devices through this control. Name is passed so that the
        /// builder adds only the common feature set.
        /// </summary>
        public InstantAiFunction()
        {
            m_ctrl = m_instantAiCtrl;
            m_features.AddRange(AIFeaturesBuilder.Build(m_instantAiCtrl.Features, Name));
        }

        /// <summary>
        /// Rebuilt from the control's features on every read, so the result follows whichever
        /// device is currently selected. The shared m_properties list is cleared first, and the
        /// returned value is a separate array, so a later read does not change an array already
        /// handed out. The number of entries varies: three are always present, and up to five more
        /// appear only when the device reports the matching type array.
        /// </summary>
        public override Property[] Properties
        {
            get
            {
                try
                {
                    m_properties.Clear();

                    #region Scanning Channel property edit
                    Property p = new Property("Scanning Channel");
                    // Offers channel numbers 0 to ChannelCountMax-1 as strings. For a
                    // ChannelCountMax of 8 the values are "0" through "7"; a count of 0 leaves the
                    // property with no values.
                    for (int i = 0; i < m_instantAiCtrl.Features.ChannelCountMax; i++)
                    {
                        p.Values.Add( i.ToString());
                    }
                    m_properties.Add(p);
                    #endregion

                    #region Value Range property edit
                    p = new Property("Value Range");
                    foreach (ValueRange elem in m_instantAiCtrl.Features.ValueRanges)
                    {
                        // AdxEnumToString turns each enum value into the display text the library
                        // defines for it.
                        p.Values.Add( BDaqApi.AdxEnumToString(elem));
                        
                    }
                    m_properties.Add(p);
                    #endregion

                    #region Signal Type property edit
                    p = new Property("Signal Type");
                    foreach (AiSignalType elem in m_instantAiCtrl.Features.ConnectionTypes)
                    {
                        p.Values.Add( BDaqApi.AdxEnumToString(elem));                        
                    }
                    m_properties.Add(p);
                    #endregion

                    #region Iepe Type property edit
                    // This type array and the ones below may be null when the device has no such
                    // setting, so the property is added only when the array exists. An empty but
                    // non-null array still adds a property with no values.
                    if (m_instantAiCtrl.Features.IepeTypes != null)
                    {
                        p = new Property("Iepe Type");
                        foreach (IepeType elem in m_instantAiCtrl.Features.IepeTypes)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Coupling Type property edit
                    if (m_instantAiCtrl.Features.CouplingTypes != null)
                    {
                        p = new Property("Coupling Type");
                        foreach (CouplingType elem in m_instantAiCtrl.Features.CouplingTypes)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));                            
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Impedance Type property edit
                    if (m_instantAiCtrl.Features.ImpedanceTypes != null)
                    {
                        p = new Property("Impedance Type");
                        foreach (ImpedanceType elem in m_instantAiCtrl.Features.ImpedanceTypes)
                        {
                            p.Values.Add( BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Filter Type property edit
                    if (m_instantAiCtrl.Features.FilterTypes != null)
                    {
                        p = new Property("Filter Type");
                        foreach (FilterType elem in m_instantAiCtrl.Features.FilterTypes)
                        {
                            p.Values.Add( BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Burnout Return Type property edit
                    if (m_instantAiCtrl.Features.BurnoutReturnTypes != null)
                    {
                        p = new Property("Burnout Return Type");
                        foreach (BurnoutRetType elem in m_instantAiCtrl.Features.BurnoutReturnTypes)
                        {
                            p.Values.Add( BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion
                    return m_properties.ToArray();
                }
                catch (Exception ex)
                {
                    // Any exception raised while reading features passes on to the caller.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Fixed for this class; the constructor relies on it to choose the feature set.
        /// </summary>
        public override FunctionName Name { get { return FunctionName.InstantAI; } }

        public override string ToString()
        {
            // Looks up the display name at the position given by the enum's numeric value, so it
            // depends on function_names keeping the enum's order.
            return function_names[Convert.ToInt32(FunctionName.InstantAI)];
        }

        public override string Mask
        {
            // Both analog input classes return the same mask text, which is the enum member's
            // name.
            get { return FunctionMask.ai.ToString(); }
        }

        /// <summary>
        /// Owned by this function for its whole life; the base class reaches it only through
        /// m_ctrl.
        /// </summary>
        InstantAiCtrl m_instantAiCtrl = new InstantAiCtrl();
    }

    /// <summary>
    /// Analog input with buffered, clocked acquisition. Besides the settings of the instant
    /// function, it lists convert clock sources and up to four trigger groups.
    /// </summary>
    public class WaveformAiFunction : Function
    {
        /// <summary>
        /// Same setup as the instant function, but Name selects the waveform set, so the 21
        /// buffered and trigger entries are added as well.
        /// </summary>
        public WaveformAiFunction()
        {
            m_ctrl = m_waveformAiCtrl;
            m_features.AddRange(AIFeaturesBuilder.Build(m_waveformAiCtrl.Features, Name));
        }

        /// <summary>
        /// Builds the same first eight kinds of property as InstantAiFunction, in the same order,
        /// then appends the clock and trigger entries. Like the instant version, it clears and
        /// refills the shared list on each read.
        /// </summary>
        public override Property[] Properties
        {
            get
            {
                try
                {
                    m_properties.Clear();

                    #region Scanning Channel property edit
                    Property p = new Property("Scanning Channel");
                    for (int i = 0; i < m_waveformAiCtrl.Features.ChannelCountMax; i++)
                    {
                        p.Values.Add(i.ToString());
                    }
                    m_properties.Add(p);
                    #endregion

                    #region Value Range property edit
                    p = new Property("Value Range");
                    foreach (ValueRange elem in m_waveformAiCtrl.Features.ValueRanges)
                    {
                        p.Values.Add( BDaqApi.AdxEnumToString(elem));

                    }
                    m_properties.Add(p);
                    #endregion

                    #region Signal Type property edit
                    p = new Property("Signal Type");
                    foreach (AiSignalType elem in m_waveformAiCtrl.Features.ConnectionTypes)
                    {
                        p.Values.Add( BDaqApi.AdxEnumToString(elem));
                    }
                    m_properties.Add(p);
                    #endregion

                    #region Iepe Type property edit
                    // Optional, as in InstantAiFunction: added only when the device returns a
                    // non-null array.
                    if (m_waveformAiCtrl.Features.IepeTypes != null)
                    {
                        p = new Property("Iepe Type");
                        foreach (IepeType elem in m_waveformAiCtrl.Features.IepeTypes)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Coupling Type property edit
                    if (m_waveformAiCtrl.Features.CouplingTypes != null)
                    {
                        p = new Property("Coupling Type");
                        foreach (CouplingType elem in m_waveformAiCtrl.Features.CouplingTypes)
                        {
                            p.Values.Add( BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Impedance Type property edit
                    if (m_waveformAiCtrl.Features.ImpedanceTypes != null)
                    {
                        p = new Property("Impedance Type");
                        foreach (ImpedanceType elem in m_waveformAiCtrl.Features.ImpedanceTypes)
                        {
                            p.Values.Add( BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Filter Type property edit
                    if (m_waveformAiCtrl.Features.FilterTypes != null)
                    {
                        p = new Property("Filter Type");
                        foreach (FilterType elem in m_waveformAiCtrl.Features.FilterTypes)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Burnout Return Type property edit
                    if (m_waveformAiCtrl.Features.BurnoutReturnTypes != null)
                    {
                        p = new Property("Burnout Return Type");
                        foreach (BurnoutRetType elem in m_waveformAiCtrl.Features.BurnoutReturnTypes)
                        {
                            p.Values.Add( BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    }
                    #endregion

                    #region Convert Clock Source property edit
                    // Added on every read, unlike the optional type properties above.
                    p = new Property("Convert Clock Source");
                    foreach (SignalDrop elem in m_waveformAiCtrl.Features.ConvertClockSources)
                    {
                        p.Values.Add(BDaqApi.AdxEnumToString(elem));
                    }
                    m_properties.Add(p);
                    #endregion

                    #region Trigger Source property edit
                    // The unnumbered trigger group (source, action and edge) appears only when the
                    // device reports trigger support; it does not depend on TriggerCount.
                    if (m_waveformAiCtrl.Features.TriggerSupported)
                    {
                        p = new Property("Trigger Source");
                        foreach (SignalDrop elem in m_waveformAiCtrl.Features.TriggerSources)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);                        
                    #endregion

                    #region Trigger Action property edit
                        p = new Property("Trigger Action");
                        foreach (TriggerAction elem in m_waveformAiCtrl.Features.TriggerActions)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    #endregion

                    #region Trigger Edge property edit
                        // The edge choices are fixed to rising and falling rather than read from
                        // the device.
                        p = new Property("Trigger Edge");
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));                        
                        m_properties.Add(p);
                    #endregion
                    }

                    #region Trigger1 Source property
                    // The numbered trigger groups are gated by TriggerCount: a count of 2 adds
                    // Trigger1, 3 adds Trigger2 as well, and 4 or more adds Trigger3. For example,
                    // a device reporting trigger support with TriggerCount 2 yields groups for the
                    // base trigger and for Trigger1 only.
                    if (m_waveformAiCtrl.Features.TriggerCount > 1)
                    {
                        p = new Property("Trigger1 Source");
                        foreach (SignalDrop elem in m_waveformAiCtrl.Features.Trigger1Sources)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                    #endregion

                        #region Trigger1 Action property
                        p = new Property("Trigger1 Action");
                        foreach (TriggerAction elem in m_waveformAiCtrl.Features.Trigger1Actions)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                        #endregion

                        #region Trigger1 Edge property
                        p = new Property("Trigger1 Edge");
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));
                        m_properties.Add(p);
                        #endregion
                    }

                    #region Trigger2 Source property
                    // Same pattern as Trigger1, read from the Trigger2 arrays.
                    if (m_waveformAiCtrl.Features.TriggerCount > 2)
                    {
                        p = new Property("Trigger2 Source");
                        foreach (SignalDrop elem in m_waveformAiCtrl.Features.Trigger2Sources)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                        #endregion

                        #region Trigger2 Action property
                        p = new Property("Trigger2 Action");
                        foreach (TriggerAction elem in m_waveformAiCtrl.Features.Trigger2Actions)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                        #endregion

                        #region Trigger2 Edge property
                        p = new Property("Trigger2 Edge");
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));
                        m_properties.Add(p);
                        #endregion
                    }

                    #region Trigger3 Source property
                    // Same pattern again for Trigger3; it is reached only when TriggerCount is at
                    // least 4.
                    if (m_waveformAiCtrl.Features.TriggerCount > 3)
                    {
                        p = new Property("Trigger3 Source");
                        foreach (SignalDrop elem in m_waveformAiCtrl.Features.Trigger3Sources)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                        #endregion

                        #region Trigger3 Action property
                        p = new Property("Trigger3 Action");
                        foreach (TriggerAction elem in m_waveformAiCtrl.Features.Trigger3Actions)
                        {
                            p.Values.Add(BDaqApi.AdxEnumToString(elem));
                        }
                        m_properties.Add(p);
                        #endregion

                        #region Trigger3 Edge property
                        p = new Property("Trigger3 Edge");
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
                        p.Values.Add( BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));
                        m_properties.Add(p);
                        #endregion
                    }
                    // Copies the collected list into a new array for the caller.
                    return m_properties.ToArray();
                }
                catch (Exception ex)
                {
                    // Exceptions pass on to the caller, as in the instant function.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Fixed for this class; it selects the full waveform feature set in the constructor.
        /// </summary>
        public override FunctionName Name { get { return FunctionName.WaveformAI; } }

        public override string ToString()
        {
            // Indexes function_names by the enum's numeric value, like InstantAiFunction.ToString.
            return function_names[Convert.ToInt32(FunctionName.WaveformAI)];
        }

        public override string Mask
        {
            get { return FunctionMask.ai.ToString(); }
        }

        /// <summary>
        /// Created by the field initializer before the constructor body runs, and shared with the
        /// base class through m_ctrl.
        /// </summary>
        WaveformAiCtrl m_waveformAiCtrl = new WaveformAiCtrl();
    }
}
