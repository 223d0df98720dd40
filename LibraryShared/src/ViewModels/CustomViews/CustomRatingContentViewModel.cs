/*
 * Runs a 0–10 rating poll. The constructor builds eleven items. Tapping one marks only that item
 * as selected, locks the numeric row and posts the score. A send command later posts the typed
 * comments against the same request. The request object comes from whoever handles
 * GetRatingRequest, and BaseUrl, Endpoint and Token must be set before either post. The comment
 * post waits in 100 ms steps until the score post has ended, then reuses its request and the
 * response it returned as ResponseId.
 */
using Domain.Base.Models.Order;
using Infraestructure.Base.Repositories.WS;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Domain;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LibraryShared.ViewModels.CustomViews
{
    public class CustomRatingContentViewModel : ViewModelBase
    {
        #region Members

        /// <summary>
        /// A handler must be attached and must assign the out request before any item is tapped,
        /// because SendNumericRate calls the event without a null check.
        /// </summary>
        public delegate void RatingRequestDelegate(out ScoreRequestModel request);
        public event RatingRequestDelegate GetRatingRequest;
        /// <summary>
        /// True only while SendNumericRate runs; SendComments waits on it.
        /// </summary>
        private bool _pollbusy = false;
        /// <summary>
        /// Holds the value returned by the score post, later sent as ResponseId. It stays null or
        /// keeps an older value if that post failed.
        /// </summary>
        private string _ratingResponse;
        private ScoreRequestModel _request;
        private IScoreExperienceRepository _scoreExperienceRepository;

        public string BaseUrl { get; set; }

        public string Endpoint { get; set; }

        public string Token { get; set; }

        private string _comments;
        public string Comments
        {
            get => _comments;
            set
            {
                if (string.Equals(_comments, value, StringComparison.Ordinal))
                {
                    return;
                }

                _comments = value;
                OnPropertyChanged(nameof(Comments));
            }
        }

        private bool _numericRateEnabled = true;
        /// <summary>
        /// Determina si se habilita el cambio de los rating numericos
        /// </summary>
        public bool NumericRateEnabled
        {
            get => _numericRateEnabled;
            set
            {
                if (_numericRateEnabled == value)
                {
                    return;
                }

                _numericRateEnabled = value;
                OnPropertyChanged(nameof(NumericRateEnabled));
            }
        }

        private ICollection<RatingItemViewModel> _rating;
        /// <summary>
        /// Valores de los rating
        /// </summary>
        public ICollection<RatingItemViewModel> Rating
        {
            get => _rating;
            set
            {
                if (Equals(Rating, value))
                {
                    return;
                }

                _rating = value;
                OnPropertyChanged(nameof(Rating));
            }
        }

        private RatingItemViewModel _selectedRating;
        /// <summary>
        /// Rating seleccionado en la vista
        /// </summary>
        public RatingItemViewModel SelectedRating
        {
            get => _selectedRating;
            set
            {
                if (Equals(_selectedRating, value))
                {
                    return;
                }

                _selectedRating = value;
                OnPropertyChanged(nameof(SelectedRating));
            }
        }

        private bool _scoreCompleted = false;

        public bool ScoreCompleted
        {
            get => _scoreCompleted;
            set
            {
                if (_scoreCompleted == value)
                {
                    return;
                }

                _scoreCompleted = value;
                OnPropertyChanged(nameof(ScoreCompleted));
            }
        }

        /// <summary>
        /// A new DelegateCommand is built on every read of this property.
        /// </summary>
        public DelegateCommand SendMessageCommand => new DelegateCommand(SendMessageEvent);

        #endregion
        #region Class Constructor
        public CustomRatingContentViewModel(IScoreExperienceRepository scoreExperienceRepository)
        {
            this._scoreExperienceRepository = scoreExperienceRepository;
            Rating = new ObservableCollection<RatingItemViewModel>();
            // This placeholder has IsSelected false, so SendMessageEvent sends nothing until a
            // real item has been tapped.
            SelectedRating = new RatingItemViewModel
            {
                IsSelected = false
            };

            // 0 through 10 inclusive gives eleven items, each wired to Rating_Select.
            for (int i = 0; i <= 10; i++)
            {
                var ratingItem = new RatingItemViewModel
                {
                    Value = i
                };

                ratingItem.Select += Rating_Select;
                Rating.Add(ratingItem);
            }
        }
        #endregion

        #region Methods
        private async void SendMessageEvent()
        {
            // Set before the check, so it stays true even when nothing is sent; it goes back to
            // false only if the comment post throws.
            ScoreCompleted = true;
            if (SelectedRating != null && SelectedRating.IsSelected)
            {
                try
                {
                    // Awaited, so a failed comment send is caught here.
                    await SendComments();
                }
                catch (Exception ex)
                {
                    ScoreCompleted = false;
                    ExceptionHelper.Handle(ex, this);
                }
            }
        }
        /// <summary>
        /// Método encargado de enviar cuando el SelectChanged de la ListView de rating
        /// </summary>
        /// <param name="sender"></param>
        private async void Rating_Select(RatingItemViewModel sender)
        {
            // Items are matched by Value, and the values 0–10 are unique, so exactly one item ends
            // up selected.
            Rating.ToList().ForEach(rating => rating.IsSelected = rating.Value == sender.Value);
            SelectedRating = sender;
            // Stays false afterwards, whether the score post succeeds or fails.
            NumericRateEnabled = false;
            await SendNumericRate();
        }

        private async Task SendNumericRate()
        {
            _pollbusy = true;
            // The handler fills _request, and Quality is then overwritten with the chosen value,
            // for example 7 when item 7 was tapped.
            GetRatingRequest(out _request);
            _request.Quality = SelectedRating.Value;
            try
            {                 
                _ratingResponse = await _scoreExperienceRepository.SetPollCcxperience(_request, this.BaseUrl, this.Endpoint, this.Token);
            }
            catch (Exception ex)
            {
                // The error is handled here because the async void Rating_Select cannot pass it on
                // to a caller; _ratingResponse keeps its earlier value.
                ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                _pollbusy = false;
            }
        }
        private async Task SendComments()
        {
            // Null or empty comments send nothing, yet ScoreCompleted has already been set to
            // true.
            if (!string.IsNullOrEmpty(Comments))
            {
                var trypoll = true;
                while (trypoll)
                {
                    // Rating_Select sets SelectedRating and raises _pollbusy with no await between
                    // them, so by the time a selection can trigger this loop, the flag already
                    // reflects the score post.
                    if (!_pollbusy)
                    {
                        _request.QualityText = Comments;
                        _request.ResponseId = _ratingResponse;
                        // Posts the same request object again, now also carrying QualityText and
                        // ResponseId; a failure here reaches the catch in SendMessageEvent.
                        await _scoreExperienceRepository.SetPollCcxperience(_request, this.BaseUrl, this.Endpoint, this.Token);
                        trypoll = false;
                    }
                    else
                    {
                        await Task.Delay(100);
                    }
                }
            }
        }
        #endregion
    }
}
