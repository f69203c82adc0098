/*
 * View model for one displayed item of flight data in FlowDocumentItemView, holding eight string
 * properties. Each setter stores the value and then raises PropertyChanged with the property's
 * name so bound controls refresh, while the getters simply return the field.
 */
using Travelport.MvvmHelper.ViewModels;
using JalvoVik.Views;
using Travelport.Smartpoint.Common;
using Travelport.Smartpoint.Controls;
using Travelport.Smartpoint.Helpers.UI;
using Travelport.Smartpoint.Helpers.Core;
using JalvoVik.Common;

namespace JalvoVik.ViewModels
{
    /// <summary>
    /// The View attribute ties this view model to FlowDocumentItemView.
    /// </summary>
    [View(ViewType = typeof(FlowDocumentItemView))]
    public class FlowDocumentItemViewModel : ViewModelBase
    {
        public string LineNumber
        {
            get
            {
                return this.lineNumber;
            }
            // The change notification fires on every assignment, even when the new value equals
            // the old one.
            set
            {
                this.lineNumber = value;
                // The string passed to OnPropertyChanged must match the property name exactly, or
                // a renamed property with an unchanged literal would leave bindings stale.
                base.OnPropertyChanged("LineNumber");
            }
        }

        public string CarrierCode
        {
            get
            {
                return this.carrierCode;
            }
            set
            {
                this.carrierCode = value;
                base.OnPropertyChanged("CarrierCode");
            }
        }

        public string Origin
        {
            get
            {
                return this.origin;
            }
            set
            {
                this.origin = value;
                base.OnPropertyChanged("Origin");
            }
        }

        public string Destination
        {
            get
            {
                return this.destination;
            }
            set
            {
                this.destination = value;
                base.OnPropertyChanged("Destination");
            }
        }

        public string StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                this.startTime = value;
                base.OnPropertyChanged("StartTime");
            }
        }

        public string EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
                base.OnPropertyChanged("EndTime");
            }
        }

        public string FlightNumber
        {
            get
            {
                return this.flightNumber;
            }
            set
            {
                this.flightNumber = value;
                base.OnPropertyChanged("FlightNumber");
            }
        }

        /// <summary>
        /// Like the other properties, this takes any string, including null, and notifies under the
        /// name AvailableClassOfService.
        /// </summary>
        public string AvailableClassOfService
        {
            get
            {
                return this.availableClassOfService;
            }
            set
            {
                this.availableClassOfService = value;
                base.OnPropertyChanged("AvailableClassOfService");
            }
        }

        /// <summary>
        /// Backing fields are null until their setters run, so a freshly created item shows empty
        /// bindings.
        /// </summary>
        private string lineNumber;

        private string carrierCode;

        private string origin;

        private string destination;

        private string startTime;

        private string endTime;

        private string flightNumber;

        private string availableClassOfService;
    }
}
