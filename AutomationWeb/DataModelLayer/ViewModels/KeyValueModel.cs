/*
 * Pairs an int Id with a text Value and a selection flag; [Serializable] permits binary
 * serialization.
 */
using System;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    [Serializable]
    public class KeyValueModel
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public bool IsSelected { get; set; }
    }
}
