/*
 * Describes the buffered PWM output function of a counter device. It keeps a
 * BufferedPwModulatorCtrl, sets it as the inherited m_ctrl in the constructor and appends the
 * features CounterFeaturesBuilder produces for BufferedPWMOutput to m_features. Properties
 * regenerates the list of settable items each time it is read: the channels with BufferedPwmOut,
 * the sample clock sources from PoSampleClockSources, and the trigger source, action and edge if
 * the device has any trigger. GetFeatureValue_Int32Array returns the qualifying channel numbers
 * for "Capabilities" and lets the base class handle every other feature name.
 */
using System;
using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    public class BfdPwModulatorFunction : Function
    {
        /// <summary>
        /// The control instance whose Features drive every list this class produces.
        /// </summary>
        private BufferedPwModulatorCtrl m_bfdPwModulatorCtrl = new BufferedPwModulatorCtrl();


        public BfdPwModulatorFunction()
        {
            m_ctrl = m_bfdPwModulatorCtrl;
            // Features are read straight away, so the control has to be usable as soon as it is
            // constructed.
            m_features.AddRange(CounterFeaturesBuilder.Build(m_bfdPwModulatorCtrl.Features, this.Name));
        }

        /// <summary>
        /// Rebuilds the inherited m_properties from scratch on each read; the order of entries is
        /// fixed and the trigger group comes last.
        /// </summary>
        public override Property[] Properties
        {
            get
            {
                try
                {
                    m_properties.Clear();
                    //Scanning channel
                    Property property = new Property("Scanning Channel");
                    // Only channels whose capability array contains BufferedPwmOut are offered.
                    // For example, ChannelCountMax 2 with only channel 1 capable gives the single
                    // value "1".
                    for (int i = 0; i < m_bfdPwModulatorCtrl.Features.ChannelCountMax; i++)
                    {
                        if (Array.IndexOf<CounterCapability>(m_bfdPwModulatorCtrl.Features.Capabilities[i],
                            CounterCapability.BufferedPwmOut) >= 0)
                        {
                            property.Values.Add(i.ToString());
                        }
                    }
                    m_properties.Add(property);

                    //Signal source of the Sample Clock
                    property = new Property("Sample Clock Source");
                    CounterClockSourceIndexer cscSource = m_bfdPwModulatorCtrl.Features.PoSampleClockSources;
                    // Only the first entry of the PoSampleClockSources indexer is turned into
                    // choices.
                    foreach (SignalDrop signal in cscSource[0])
                    {
                        property.Values.Add(BDaqApi.AdxEnumToString(signal));
                    }
                    m_properties.Add(property);

                    //Signal source of Hardware triggering
                    if (m_bfdPwModulatorCtrl.Features.TriggerCount > 0)
                    {
                        // With TriggerCount 0 the getter returns just the two entries built above.
                        property = new Property("Trigger Source");
                        foreach (SignalDrop src in m_bfdPwModulatorCtrl.Features.TriggerSources)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(src));
                        }
                        m_properties.Add(property);

                        //Trigger action.
                        property = new Property("Trigger Action");
                        foreach (TriggerAction action in m_bfdPwModulatorCtrl.Features.TriggerActions)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(action));
                        }
                        m_properties.Add(property);

                        //Trigger edge
                        property = new Property("Trigger Edge");
                        // Rising and falling edge are always listed, whatever the trigger features
                        // report.
                        property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
                        property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));
                        m_properties.Add(property);
                    }
                    return m_properties.ToArray();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                
            }
        }

        public override FunctionName Name
        {
            get { return FunctionName.BufferedPWMOutput; }
        }

        public override string ToString()
        {
            // The name shown to the user is looked up in function_names by the integer value of
            // BufferedPWMOutput.
            return function_names[Convert.ToInt32(FunctionName.BufferedPWMOutput)];
        }

        public override string Mask
        {
            get { return FunctionMask.cntr.ToString(); }
        }

        /// <summary>
        /// "Capabilities" returns the same channel indices as the Scanning Channel property, as
        /// integers; any other name is answered by the base class.
        /// </summary>
        public override int[] GetFeatureValue_Int32Array(string featureName)
        {
            if (featureName == "Capabilities")
            {
                List<int> cntrList = new List<int>();
                for (int i = 0; i < m_bfdPwModulatorCtrl.Features.ChannelCountMax; i++)
                {
                    if (Array.IndexOf<CounterCapability>(m_bfdPwModulatorCtrl.Features.Capabilities[i],
                        CounterCapability.BufferedPwmOut) >= 0)
                    {
                        cntrList.Add(i);
                    }
                }
                return cntrList.ToArray();
            }
            else
                return base.GetFeatureValue_Int32Array(featureName);
        }
    }
}
