/*
 * Pairs a string key with a SolriVo value and the AttributeWrapper sequence offered as choices. It
 * also carries a selection flag and an array of type filters. The constructor fills the key, value
 * and options, while Selected stays false and FieldPartFilters stays null until they are set.
 */
using System.Collections.Generic;
using Microsoft.Crm.Sdk;
using Microsoft.Crm.Sdk.Metadata;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Wizards;
using SourceCode.Workflow.Authoring;
using System;

namespace SourceCode.Workflow.Wizards.Crm
{
    public class AdditionalPropertyDisplayValue
    {
        private string _key;
        private SolriVo _value;

        public AdditionalPropertyDisplayValue(string key, SolriVo value, IEnumerable<AttributeWrapper> availableProperties)
        {
            Key = key;
            _value = value;
            // The sequence reference is stored as passed, with no copy taken.
            Options = availableProperties;
        }

        public IEnumerable<AttributeWrapper> Options { get; set; }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public SolriVo Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool Selected { get; set; }

        public System.Type[] FieldPartFilters { get; set; }
    }
}
