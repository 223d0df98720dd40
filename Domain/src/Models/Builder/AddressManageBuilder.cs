/*
 * Keeps department, city and location names in lists that run alongside their id lists, so a
 * caller can show names and turn the chosen name back into an id. Each list setter rebuilds both
 * lists from a response, and each select method finds the chosen name's index and reads the id at
 * that same index. An unknown name gives an empty id. SetDepartament and SetZone must run before
 * SetDepartementSelect, because that method reads the department names and then the zone list
 * through SetZoneSelect.
 */
using Common.Cemento.Enum;
using Common.Enum;
using Domain.Response.AddressAutoManagement;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Builder
{
    public class AddressManageBuilder
    {
        private List<QuestionOptionModel> _questionList;
        /// <summary>
        /// Each name list lines up with its id list: the name at index i belongs to the id at index
        /// i.
        /// </summary>
        private List<string> _departamentName;
        private List<string> _departamentId;
        private List<string> _cityName;
        private List<string>  _cityId;
        private List<string>  _locationName;
        private List<string>  _locationId;

        /// <summary>
        /// Holds the list passed to SetZone as given; no copy is made.
        /// </summary>
        private List<ZoneResponseModel>  _zoneList;
        public QuestionOptionModel QuestionSelected { get; set; }
        public string DepartmentSelected { get; set; }
        public string DepartmentSelectedId { get; set; }
        public string CitySelected { get; set; }
        public string CitySelectedId { get; set; }
        public string LocationSelected { get; set; }
        public string LocationSelectedId { get; set; }
        public ZoneResponseModel ZoneSelected { get; private set; }
        public string ZoneSelectedId { get; private set; }

        public AddressManageBuilder()
        {
            
        }
        /// <summary>
        /// Replaces both department lists on every call. With duplicate names, a later lookup only
        /// ever reaches the first one.
        /// </summary>
        public List<string> SetDepartament(List<DepartmentResponseModel> departement)
        {
            _departamentName = new List<string>();
            _departamentId = new List<string>();
            foreach (var item in departement)
            {
                _departamentName.Add(item.NameDepartement);
                _departamentId.Add(item.IdDepartement.ToString());
            }
            return _departamentName;
        }
        /// <summary>
        /// Names [A, B] with ids ["5", "8"]: selecting "B" finds index 1 and returns "8". A null or
        /// unknown name finds index -1 and returns "". The zone is then recomputed from the new id.
        /// </summary>
        public string SetDepartementSelect(string department)
        {
            int index = _departamentName.IndexOf(department);
            DepartmentSelected = department ?? string.Empty;
            DepartmentSelectedId = index >=0 ? _departamentId[index].ToString(): string.Empty;
            SetZoneSelect();

            return DepartmentSelectedId;
        }

        public List<QuestionOptionModel> SetQuestion()
        {
            _questionList = QuestionAutoManagementAddressEnum.GetQuestionList;
            return _questionList;
        }
        /// <summary>
        /// Returns the question's IdQuestion, or an empty string when the question or its id is
        /// null.
        /// </summary>
        public string SetQuestionSelect(QuestionOptionModel question)
        {
            QuestionSelected = question;
            return question?.IdQuestion ?? string.Empty;
        }
        /// <summary>
        /// City ids come from ZipCode, not from a separate id field.
        /// </summary>
        public List<string> SetCity(List<CitiesResponseModel> city)
        {
            _cityName = new List<string> ();
            _cityId = new List<string> ();
            foreach (var item in city)
            {
                _cityName.Add(item.NameCities);
                _cityId.Add(item.ZipCode.ToString());
            }
            return _cityName;
        }
        /// <summary>
        /// CitySelected keeps the raw input, so it can be null, whereas DepartmentSelected is
        /// turned into "".
        /// </summary>
        public string SetCitySelect(string city)
        {
            int index = _cityName.IndexOf(city);
            CitySelected = city;
            return CitySelectedId = (index >= 0 ? _cityId[index] : null) ?? string.Empty;
        }
        /// <summary>
        /// Location ids come from ZipCodeLocation.
        /// </summary>
        public List<string> SetLocation(List<LocatiosResponseModel> location)
        {
            _locationName = new List<string>();
            _locationId = new List<string>();
            foreach (var item in location)
            {
                _locationName.Add(item.NameLocation);
                _locationId.Add(item.ZipCodeLocation.ToString());
            }
            return _locationName;
        }
        public string SetLocationSelect(string location)
        {
            int index = _locationName.IndexOf(location);
            LocationSelected = location;
            return LocationSelectedId = (index >= 0 ? _locationId[index] : null) ?? string.Empty;
        }
        public void SetZone(List<ZoneResponseModel> zone)
        {
            _zoneList = zone;
        }
        /// <summary>
        /// Picks the first zone whose trimmed CodeZona equals the trimmed department id, so " 11"
        /// matches "11 ". When there is no department id the zone is null.
        /// </summary>
        public void SetZoneSelect()
        {
            ZoneSelected = !string.IsNullOrEmpty(DepartmentSelectedId) ? _zoneList.FirstOrDefault(zone => DepartmentSelectedId.Trim() == zone.CodeZona.Trim()) : null;
        }
    }
}
