/*
 * Describes the unbuffered up/down counter function of a counter device. It wraps an UdCounterCtrl
 * as the inherited m_ctrl and adds the features built by CounterFeaturesBuilder for UpDownCounter.
 * Properties lists, as text, the channels with UpDownCount, the counting types and the initial
 * values; there are no clock or trigger entries. GetFeatureValue_Int32Array answers "Capabilities"
 * and "UdSnapEventSources" itself and passes any other feature name to the base class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    public class UdCounterFunction : Function
    {
        private UdCounterCtrl m_udCounterCtrl = new UdCounterCtrl();

        public UdCounterFunction()
        {
            m_ctrl = m_udCounterCtrl;
            // Name returns the constant UpDownCounter, so the builder gets the correct name during
            // construction.
            m_features.AddRange(CounterFeaturesBuilder.Build(m_udCounterCtrl.Features, this.Name));

        }

        /// <summary>
        /// This getter has no try block, so an exception from reading the device features reaches
        /// the caller directly. Each read clears m_properties and returns exactly three entries.
        /// </summary>
        public override Property[] Properties
        {
            get
            {
                m_properties.Clear();
                //Scanning channel
                Property property = new Property("Scanning Channel");
                // Keeps index i only when Capabilities[i] contains UpDownCount; channels without
                // it are left out.
                for (int i = 0; i < m_udCounterCtrl.Features.ChannelCountMax; i++)
                {
                    if (Array.IndexOf<CounterCapability>(m_udCounterCtrl.Features.Capabilities[i],
                        CounterCapability.UpDownCount) >= 0)
                    {
                        property.Values.Add(i.ToString());
                    }
                }
                m_properties.Add(property);


                //Counting signal type
                property = new Property("Signal Counting Type");
                foreach (CountingType cType in m_udCounterCtrl.Features.UdCountingTypes)
                {
                    property.Values.Add(BDaqApi.AdxEnumToString(cType));
                }
                m_properties.Add(property);

                //Initial value
                property = new Property("Initial Value");
                for (int i = 0; i < m_udCounterCtrl.Features.UdInitialValues.Length; i++)
                {
                    // X8 gives eight uppercase hexadecimal digits padded with zeros, so a value of
                    // 255 is shown as "000000FF".
                    property.Values.Add(m_udCounterCtrl.Features.UdInitialValues[i].ToString("X8"));
                }
                m_properties.Add(property);

                // The array is a copy, so the next read, which clears m_properties, does not
                // change what was returned.
                return m_properties.ToArray();
            }
        }

        public override FunctionName Name
        {
            get { return FunctionName.UpDownCounter; }
        }

        public override string Mask
        {
            get { return FunctionMask.cntr.ToString(); }
        }

        public override string ToString()
        {
            return function_names[Convert.ToInt32(FunctionName.UpDownCounter)];
        }

        /// <summary>
        /// Get value of feature which type is int[].
        /// </summary>
        /// <param name="featureName">Name of feature.</param>		
        /// <returns>Value of the feature which type is int[].</returns>
        public override int[] GetFeatureValue_Int32Array(string featureName)
        {
            // Returns the channel indices that pass the same UpDownCount test as Scanning Channel,
            // or an empty array when none do.
            if (featureName == "Capabilities")
            {
                List<int> cntrList = new List<int>();
                for (int i = 0; i < m_udCounterCtrl.Features.ChannelCountMax; i++)
                {
                    if (Array.IndexOf<CounterCapability>(m_udCounterCtrl.Features.Capabilities[i],
                        CounterCapability.UpDownCount) >= 0)
                    {
                        cntrList.Add(i);
                    }
                }
                return cntrList.ToArray();
            }
            else if (featureName == "UdSnapEventSources")
            {
                List<int> eventSrc = new List<int>();
                EventId[] id = m_udCounterCtrl.Features.UdSnapEventSources;
                // A device that reports no snap event sources gives null rather than an empty
                // array.
                if (id == null)
                    return null;
                foreach (EventId src in id)
                {
                    // Each event id is stored as its enum number, in the order the device lists
                    // them.
                    eventSrc.Add(Convert.ToInt32(src));
                }
                return eventSrc.ToArray();
            }
            else
                return base.GetFeatureValue_Int32Array(featureName);
        }
    }    
}
