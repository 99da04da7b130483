/*
 * Describes the buffered pulse width measurement function of a counter device. Construction wraps
 * a BufferedPwMeterCtrl, stores it in the inherited m_ctrl and adds the counter features built by
 * CounterFeaturesBuilder for this function's name. Each read of Properties turns the control's
 * Features into named lists of text choices: the channels with BufferedPwmIn, the sample clock
 * sources taken from PiSampleClockSources, and the trigger source, action and edge when the device
 * has triggers. GetFeatureValue_Int32Array reports the same channel set for "Capabilities" and
 * defers any other name to the base class.
 */
using System;
using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    public class BfdPwMeterFunction : Function
    {
        /// <summary>
        /// Built at field initialisation, so it already exists when the constructor passes it on
        /// and reads its Features.
        /// </summary>
        private BufferedPwMeterCtrl m_bfdPwMeterCtrl = new BufferedPwMeterCtrl();
        public BfdPwMeterFunction()
        {
            m_ctrl = m_bfdPwMeterCtrl;
            // this.Name returns the constant BufferedPulseWidthMeasurement, so the builder gets
            // the right function name even inside the constructor.
            m_features.AddRange(CounterFeaturesBuilder.Build(m_bfdPwMeterCtrl.Features, this.Name));
        }

        /// <summary>
        /// m_properties is cleared first, so repeated reads do not pile up duplicate entries; the
        /// caller gets an array copy of the rebuilt list.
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
                    // Scans every index below ChannelCountMax and keeps only those whose
                    // capability array holds BufferedPwmIn. If channels 1 and 3 of 4 qualify, the
                    // values are "1" and "3".
                    for (int i = 0; i < m_bfdPwMeterCtrl.Features.ChannelCountMax; i++)
                    {
                        if (Array.IndexOf<CounterCapability>(m_bfdPwMeterCtrl.Features.Capabilities[i],
                            CounterCapability.BufferedPwmIn) >= 0)
                        {
                            property.Values.Add(i.ToString());
                        }
                    }
                    m_properties.Add(property);

                    //Signal source of the Sample Clock
                    property = new Property("Sample Clock Source");
                    CounterClockSourceIndexer cscSource = m_bfdPwMeterCtrl.Features.PiSampleClockSources;
                    // Only the clock source list at indexer position 0 is used to fill the
                    // choices.
                    foreach (SignalDrop signal in cscSource[0])
                    {
                        property.Values.Add(BDaqApi.AdxEnumToString(signal));
                    }
                    m_properties.Add(property);

                    //Signal source of Hardware triggering
                    if (m_bfdPwMeterCtrl.Features.TriggerCount > 0)
                    {
                        // Trigger source, trigger action and trigger edge are added together, and
                        // only when TriggerCount is greater than zero.
                        property = new Property("Trigger Source");
                        foreach (SignalDrop src in m_bfdPwMeterCtrl.Features.TriggerSources)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(src));
                        }
                        m_properties.Add(property);

                        //Trigger action.
                        property = new Property("Trigger Action");
                        foreach (TriggerAction action in m_bfdPwMeterCtrl.Features.TriggerActions)
                        {
                            property.Values.Add(BDaqApi.AdxEnumToString(action));
                        }
                        m_properties.Add(property);

                        //Trigger edge
                        property = new Property("Trigger Edge");
                        // Both edges are offered as fixed text; the device features are not asked
                        // which edges exist.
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
            get { return FunctionName.BufferedPulseWidthMeasurement; }
        }

        public override string ToString()
        {
            // The display text is taken from function_names at the integer value of this
            // function's FunctionName.
            return function_names[Convert.ToInt32(FunctionName.BufferedPulseWidthMeasurement)];
        }

        public override string Mask
        {
            get { return FunctionMask.cntr.ToString(); }
        }

        /// <summary>
        /// For "Capabilities" this returns channel indices chosen by the same BufferedPwmIn test as
        /// Scanning Channel, possibly an empty array; any other name goes to the base class.
        /// </summary>
        public override int[] GetFeatureValue_Int32Array(string featureName)
        {
            if (featureName == "Capabilities")
            {
                List<int> cntrList = new List<int>();
                for (int i = 0; i < m_bfdPwMeterCtrl.Features.ChannelCountMax; i++)
                {
                    if (Array.IndexOf<CounterCapability>(m_bfdPwMeterCtrl.Features.Capabilities[i],
                        CounterCapability.BufferedPwmIn) >= 0)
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
