/*
 * Builds the application's single AutoMapper configuration, which turns service, results and CMS
 * models into the API response types. InitAutoMapper passes one configuration lambda to
 * Mapper.Initialize. That lambda registers the party, candidate, article, comment, news and
 * deadline maps, then hands the same cfg to AddCustomMap and CreateMapGlobalCustomSettings so
 * their maps join the same configuration. Many maps flatten a nested Party or LocalArea object
 * into its name string. The tuple-sourced maps let callers pair a candidate with related records,
 * such as its party link, party type and elected area, to produce one response item.
 * InitAutoMapper has to run before any Mapper.Map call that relies on these maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using AutoMapper;
using EVVEVAN.DRCMSRedesign.Presentation.Web.Extensions;
using EVVEVAN.DRCMSRedesign.Presentation.Web.Models;
using EVVEVAN.DRCMSRedesign.Presentation.Web.Models.Media;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Service.Models.Elections;
using EVVEVAN.FV2016.Service.Models.Results;
using EVVEVAN.FV2016.Web.Components.Candidate;
using EVVEVAN.FV2016.Web.Components.Candidate.Model;
using EVVEVAN.FV2016.Web.Components.Candidate.Model.Helpers;
using EVVEVAN.FV2016.Web.Factories;
using EVVEVAN.FV2016.Web.Model;
using EVVEVAN.Redesign.Configuration.Service.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using DRCMSRedesign.Contracts;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.Redesign.Data.Services.Share.Repository;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Model;
using EVVEVAN.FV2016.Web.Factories.Response.Candidate;
using EVVEVAN.FV2016.Web.Factories.Response.Party;
using EVVEVAN.FV2016.Web.Factories.ApiGatewayElectionList.Models.General;
using EVVEVAN.FV2016.Web.Model.ApiGateway;
using EVVEVAN.FV2016.Web.Factories.ApiGatewayElectionList.Models.Results;
using EVVEVAN.FV2016.Web.Factories.Response.Common;
using EVVEVAN.FV2016.Web.Factories.ApiGatewayElectionList.Models;

namespace EVVEVAN.FV2016.Web
{
    public static partial class AutoMapperInit
    {
        private static ArticleWrapper agentContent;

        /// <summary>
        /// Every map is declared inside one Mapper.Initialize lambda, including the ones added by
        /// the two extension methods, so all of them end up in one configuration.
        /// </summary>
        public static void InitAutoMapper()
        {

            Mapper.Initialize(cfg =>
            {

                #region Party

                // No member is configured, so every PartyResponse member is filled by AutoMapper's
                // same-name convention alone.
                cfg.CreateMap<Party, PartyResponse>();
                // Party and LocalArea are ignored and keep their default values, so a caller must
                // fill them if needed; the LV variant below flattens them instead.
                cfg.CreateMap<PartyCandidate, PartyCandidateResponse>()
                    .ForMember(s => s.Party, m => m.Ignore())
                    .ForMember(s => s.LocalArea, m => m.Ignore());

                // Party becomes the party's name, or null when the candidate has no party.
                // LocalArea is passed through as the whole object, so the destination member type
                // decides how it is assigned or mapped.
                cfg.CreateMap<PartyCandidate, PartyCandidateLVResponse>()
                .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea));


                // This uses the same ignore pattern as the PartyCandidateResponse map, so Party
                // and LocalArea are left for the caller.
                cfg.CreateMap<BasicCandidate, BasicV2CandidateResponse>()
                .ForMember(s => s.Party, m => m.Ignore())
                .ForMember(s => s.LocalArea, m => m.Ignore());

                cfg.CreateMap<BasicCandidate, BasicCandidateLVResponse>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea));

                // Most BasicCandidate maps from here on share this pattern. Party is null-checked
                // before its name is read, while LocalArea.Name is read directly, so these maps
                // expect a LocalArea to be set.
                cfg.CreateMap<BasicCandidate, BasicCandidateResponse2>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name));

                // PartyMnShortname reaches through Party.Mn, and only Party itself is checked. A
                // candidate with no party gives null for both Party and PartyMnShortname, and a
                // candidate that has a party is expected to carry its Mn as well.
                cfg.CreateMap<BasicCandidate, BasicResultResponse>()
                .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name));

                cfg.CreateMap<BasicCandidate, BasicCandidateResponse>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name));

                cfg.CreateMap<BasicCandidate, BasicCandidateResponse21>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name));

                cfg.CreateMap<BasicCandidate, BasicCandidateAreaResponse>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null));

                cfg.CreateMap<BasicCandidate, BasicCandidateRideResponse>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null));

                // This destination names its members PartyName and LocalAreaName, and the maps
                // bind them explicitly to the same null-guarded party name and the area name.
                cfg.CreateMap<BasicCandidate, BasicConstituencyResponse>()
                    .ForMember(s => s.PartyName, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalAreaName, m => m.MapFrom(s => s.LocalArea.Name))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null));

                cfg.CreateMap<BasicCandidate, BasicRecountCandidateResponse>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name));

                // The fuller Candidate model is flattened the same way for the two personal
                // responses; everything other than the two names comes from convention.
                cfg.CreateMap<Candidate, PersonalCandidateResponse>()
                    .ForMember(s => s.PartyName, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalAreaName, m => m.MapFrom(s => s.LocalArea.Name));

                cfg.CreateMap<Candidate, PersonalCandidateRideResponse>()
                    .ForMember(s => s.PartyName, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.LocalAreaName, m => m.MapFrom(s => s.LocalArea.Name));

                // This map is convention-only: each ConstituencyListByConstituencyCombo member is
                // taken from the AreaResult member with the same name.
                cfg.CreateMap<AreaResult, ConstituencyListByConstituencyCombo>();
                #endregion

                #region Api Gateway

                // ConvertArticleComponentBases builds the list from the wrapper's
                // AreasSearchComponent components and returns it as AreasSearch items. The
                // two-argument MapFrom receives the source wrapper and the destination.
                cfg.CreateMap<ArticleWrapper, AreasSearchResponse>()
                   .ForMember(s => s.AreaList, m => m.MapFrom((w, o) => w.ConvertArticleComponentBases<AreasSearchComponent, AreasSearch>()));
                cfg.CreateMap<ArticleWrapper, VotingSectionSearchResponse>()
                    .ForMember(s => s.VotingSectionList, m => m.MapFrom((w, o) => w.ConvertArticleComponentBases<VotingSectionSearchComponent, VotingSectionSearch>()));
                // The same area-search components are reused here, and each item is projected to
                // its Constituency. The list therefore has one entry per area item, and because
                // Select does not merge entries, repeated constituencies stay in the list.
                cfg.CreateMap<ArticleWrapper, ConstituencySearchResponse>()
                    .ForMember(s => s.ConstituencyList, m => m.MapFrom((w, o) => w.ConvertArticleComponentBases<AreasSearchComponent, AreasSearch>().Select(a => a.Constituency)));
                // The fully qualified MunicipalitySearch names that namespace's type explicitly
                // among the many imported namespaces.
                cfg.CreateMap<ArticleWrapper, MunicipalitySearchResponse>()
                   .ForMember(s => s.MunicipalityList, m => m.MapFrom((w, o) => w.ConvertArticleComponentBases<MunicipalitiesSearchComponent, EVVEVAN.DRCMSRedesign.Presentation.Web.Models.Media.MunicipalitySearch>()));

				// Flattens every party candidate of every national candidate item, paired with its
				// item, into one Candidates list, as the nominated candidate tuple map in
				// AddCustomMap takes them.
				cfg.CreateMap<ArticleWrapper, NationalCandidateResponse>()
					.ForMember(s => s.Candidates, m =>
						m.MapFrom(w => w.ConvertArticleComponentBasesToListValues<NationalCandidateComponent, NationalCandidate, NationalCandidateResponse>(
							t => t.Items.SelectMany(i => i.PartyCandidates.Select(c => Tuple.Create(i, c))).ToList())
						));
                #endregion

                #region Elections Common

                // Only Color is configured, and it passes through AddHashToNonEmpty; Title and the
                // other members come from convention.
                cfg.CreateMap<Parties, ElectionCommentResponse.Parties>()
                    .ForMember(s => s.Color, m => m.MapFrom(s => s.Color.AddHashToNonEmpty()));

                // The ForMember on the whole destination builds the list directly. Each message in
                // Item1 becomes one response carrying its RepliedMessage, with Screendate
                // formatted as year-month-day and 24-hour time with seconds. Every entry gets a
                // new Parties object built from the one PartyModel in Item2. For example, three
                // messages give three responses that all show the same party title and colour.
                cfg.CreateMap<Tuple<List<Message>, PartyModel>, List<ElectionCommentResponse>>()
                 .ForMember(s => s, m => m.MapFrom((wrapper, list) =>
                     wrapper.Item1.SelectList(article => new ElectionCommentResponse
                     {
                         Content = article.RepliedMessage,
                         PollStartTime = article.Screendate.ToString("yyyy-MM-dd HH:mm:ss"),
                         Parties = new ElectionCommentResponse.Parties
                         {
                             Title = wrapper.Item2.Name,
                             Color = wrapper.Item2.CSSColor.AddHashToNonEmpty()
                         }
                     })));

                #endregion

                #region Elections V2

                // This map has the same shape as BasicCandidateResponse21: party name and short
                // name are null-guarded, and the local area name is read directly.
                cfg.CreateMap<BasicCandidate, BasicCandidateResponseV3>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea.Name));

                // A BallotNumber of 0 becomes an empty string and any other number becomes its
                // decimal text, so 7 gives "7". Here LocalArea is null-checked too, and a missing
                // area gives null.
                cfg.CreateMap<PartyCandidate, CandidateResponseV3>()
                    .ForMember(s => s.Party, m => m.MapFrom(s => s.Party != null ? s.Party.Name : null))
                    .ForMember(s => s.BallotNumber, m => m.MapFrom(s => s.BallotNumber == 0 ? string.Empty : s.BallotNumber.ToString()))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea != null ? s.LocalArea.Name : null));
                #endregion

                #region Candidate
                // Party is not configured on this map, so it comes from convention, while the
                // ballot, short name and area rules match CandidateResponseV3.
                cfg.CreateMap<PartyCandidate, PartyResultResponse>()
                    .ForMember(s => s.BallotNumber, m => m.MapFrom(s => s.BallotNumber == 0 ? string.Empty : s.BallotNumber.ToString()))
                    .ForMember(s => s.PartyMnShortname, m => m.MapFrom(s => s.Party != null ? s.Party.Mn.ShortName : null))
                    .ForMember(s => s.LocalArea, m => m.MapFrom(s => s.LocalArea != null ? s.LocalArea.Name : null));
                #endregion

                #region News

                // The search keeps only components whose exact runtime type is
                // TaxonomyListComponent, because the GetType comparison does not match subclasses.
                // The same search runs twice, once as the test and once to read the Selections.
                // When no component matches, the mapped result is null. Otherwise each selection
                // becomes a TaxonomyListResponse with its title, the preamble as plain text or an
                // empty string, and the image's primary asset Uri or null.
                cfg.CreateMap<ArticleWrapper, TaxonomyNewsResponse>()
                    .ForMember(s => s, m => m.MapFrom((wrapper, list) =>
                        wrapper.ArticleComponentBases.Where(t => t != null && t.GetType() == typeof(TaxonomyListComponent)).Select(t =>
                            (TaxonomyListComponent)t ).FirstOrDefault() != null ?
                            new TaxonomyNewsResponse 
                            { 
                                NewsList = wrapper.ArticleComponentBases.Where(t => t != null && t.GetType() == typeof(TaxonomyListComponent)).Select(t =>
                                    (TaxonomyListComponent)t).FirstOrDefault().Selections.SelectList(i => new TaxonomyListResponse {
                                        Title = i.Title,
                                        Subtitle = i.Preamble != null ? i.Preamble.ToPlainText() : string.Empty,
                                        Image = i.Image != null ? i.Image.PrimaryAsset.Uri : null
                                    }
                                            ).ToArray()
                            } : null));

                #endregion 

                // Deadline is filled only when SchedulingInformation exists and Published is true,
                // and it is null otherwise. Each of the start and end times is formatted when
                // present, or becomes an empty string when it is null.
                cfg.CreateMap<ArticleWrapper, DeadlineResponse>()
                    .ForMember(s => s.Deadline, m => m.MapFrom((wrapper, list) =>
                        wrapper.SchedulingInformation != null && wrapper.SchedulingInformation.Published ? 
                            new DeadlineResponse
                            {
                                StartTime = wrapper.SchedulingInformation.PublishStart != null ? ((DateTime)wrapper.SchedulingInformation.PublishStart).ToString("yyyy-MM-dd HH:mm:ss") : string.Empty,
                                EndTime = wrapper.SchedulingInformation.PublishEnd != null ? ((DateTime)wrapper.SchedulingInformation.PublishEnd).ToString("yyyy-MM-dd HH:mm:ss") : string.Empty
                            } : null));


                // ConstructUsing makes the StructureMap container supply the destination object
                // through GetInstance, so mapping a container gives its registered
                // IApplicationContext or IGlobalCustomSettings instance.
                cfg.CreateMap<StructureMap.IContainer, IApplicationContext>()
                    .ConstructUsing(container => container.GetInstance<IApplicationContext>());
                cfg.CreateMap<StructureMap.IContainer, IGlobalCustomSettings>()
                    .ConstructUsing(container => container.GetInstance<IGlobalCustomSettings>());

                // Both extensions take the same cfg, so their maps are registered in this
                // Initialize call rather than in a separate configuration.
                cfg.AddCustomMap();
                cfg.CreateMapGlobalCustomSettings();
            });

        }

        /// <summary>
        /// This is written as an extension on IProfileExpression so that InitAutoMapper can apply
        /// it to its own cfg.
        /// </summary>
        public static void CreateMapGlobalCustomSettings(this IProfileExpression mapper)
        {
            // ElectionId is read from the application settings under the key
            // "ApiGatewayElectionId", and the other members come from convention.
            mapper.CreateMap<IApplicationContext, IGlobalCustomSettings>()
                .ForMember(s => s.ElectionId, m => m.MapFrom(c => c.GetApplicationSettings()["ApiGatewayElectionId"]));
        }
        /// <summary>
        /// Each map in this method has a tuple source whose items are related records gathered by
        /// the caller. Each one starts with IgnoreAllMembers and then lists the members it sets
        /// explicitly.
        /// </summary>
        public static void AddCustomMap(this IProfileExpression mapper)
        {
			#region National Candidate Component - Nominated Candidates
			// Consumes the item and candidate pairs produced by the NationalCandidateResponse map.
			// Item1 supplies the party name, short name and CSSColor, which is copied without
			// adding a hash, while Item2 supplies the ballot number, name and area. WeightedVotes
			// takes ValidVotes from the first PartyLocalVotes entry whose QuotaTable.Code equals
			// the candidate's LocalArea.AreaCode. IsElected is ignored, and AreaCode is trimmed.
			mapper.CreateMap<Tuple<NationalCandidateComponent.Item, PartyCandidateWrapper>, NationalCandidateResponse.Candidate>()
				.IgnoreAllMembers()
				.ForMember(s => s.BallotNumber, m => m.MapFrom(t => t.Item2.PartyCandidate.BallotNumber.ToString()))
				.ForMember(s => s.Party, m => m.MapFrom(t => t.Item1.PartyInformation.Name))
				.ForMember(s => s.PartyMnShortname, m => m.MapFrom(t => t.Item1.PartyInformation.ShortName))
				.ForMember(s => s.PartyColor, m => m.MapFrom(t => t.Item1.PartyInformation.CSSColor))
				.ForMember(s => s.LocalArea, m => m.MapFrom(t => t.Item2.PartyCandidate.LocalArea.Name))
				.ForMember(s => s.Name, m => m.MapFrom(t => t.Item2.PartyCandidate.FullName))
				.ForMember(s => s.IsElected, m => m.Ignore())
				.ForMember(s => s.WeightedVotes, m =>
					m.MapFrom(t => t.Item1.PartyLocalVotes.FirstOrDefault(i => i.QuotaTable.Code == t.Item2.PartyCandidate.LocalArea.AreaCode).ValidVotes))
				.ForMember(s => s.AreaCode, m => m.MapFrom(t => t.Item2.PartyCandidate.AreaCode.Trim()));
			#endregion

			#region Candidate
			// The party comes from the separate PartyCandidateParty record in Item2, not from the
			// candidate's own Party. A BallotNumber of 0 becomes an empty string, as in the
			// single-source CandidateResponseV3 map.
			mapper.CreateMap<Tuple<PartyCandidate, PartyCandidateParty>, CandidateResponseV3>()
                .IgnoreAllMembers()
                .ForMember(s => s.Party, m => m.MapFrom(t => t.Item2.Party.Name))
                .ForMember(s => s.BallotNumber, m => m.MapFrom(t => t.Item1.BallotNumber == 0 ? string.Empty : t.Item1.BallotNumber.ToString()))
                .ForMember(s => s.PartyMnShortname, m => m.MapFrom(t => t.Item2.Party != null ? t.Item2.Party.Mn.ShortName : null))
                .ForMember(s => s.LocalArea, m => m.MapFrom(t => t.Item1.LocalArea != null ? t.Item1.LocalArea.Name : null));

            // The party-type record in Item3 is optional. When it or its PartyType is missing,
            // PartyType is null; otherwise PartyType is a one-element array titled with
            // PartyTypeName. IsOutsideRegion is "F" when the untrimmed AreaCode equals
            // ElectedInRegion and "T" otherwise, so "0101" against "0101" gives "F" while "0101 "
            // against "0101" gives "T". BallotNumber is copied as is, without the 0 rule.
            mapper.CreateMap<Tuple<PartyCandidate, PartyCandidateParty, PartyCandidatePartyType>, LocalAreaResponse.Candidate>()
                .IgnoreAllMembers()
                .ForMember(j => j.Party, m => m.MapFrom(t => t.Item2.Party.Name))
                .ForMember(j => j.ID, m => m.MapFrom(t => t.Item1.ID.Trim()))
                .ForMember(j => j.BallotNumber, m => m.MapFrom(t => t.Item1.BallotNumber))
                .ForMember(j => j.PartyMnShortname, m => m.MapFrom(t => t.Item2.Party != null ? t.Item2.Party.Mn.ShortName : null))
                .ForMember(j => j.LocalArea, m => m.MapFrom(t => t.Item1.LocalArea != null ? t.Item1.LocalArea.Name : null))
                .ForMember(j => j.AreaCode, m => m.MapFrom(t => t.Item1.AreaCode.Trim()))
                .ForMember(j => j.WeightedVotes, s => s.MapFrom(m => m.Item1.WeightedVotes.MapNoneEmptyOrDefault(string.Empty)))
                .ForMember(j => j.ElectedInRegion, s => s.MapFrom(m => m.Item1.ElectedInRegion.MapNoneEmptyOrDefault(string.Empty)))
                .ForMember(j => j.Name, s => s.MapFrom(m => m.Item1.FullName.ToTitleCase()))
                .ForMember(j => j.NationalOrder, m => m.MapFrom(t => t.Item1.Order))
                .ForMember(j => j.RegionalOrder, m => m.MapFrom(t => t.Item1.OrderDistrict))
                .ForMember(j => j.PartyColor, m => m.MapFrom(t => t.Item2.Party.CSSColor.AddHash()))
                .ForMember(j => j.Age, m => m.MapFrom(t => t.Item1.Age))
                 .ForMember(j => j.PartyType, m => m.MapFrom(t => t.Item3 != null && t.Item3.PartyType != null ? new[] { new LocalAreaResponse.Party { Title = t.Item3.PartyType.PartyTypeName } } : null))
                .ForMember(j => j.IsOutsideRegion, m => m.MapFrom(t => t.Item1.AreaCode == t.Item1.ElectedInRegion ? "F" : "T"));
            #endregion

            #region Ride
            // A fourth record, the candidate's elected local area, is added. ElectedInRegion and
            // IsOutsideRegion use its ElectedLocalArea instead of the candidate's own field.
            // WeightedVotes becomes EncodeParameters.Dash when a party type exists and is not a
            // person vote; otherwise it is the candidate's WeightedVotes. IsPersonVote is false
            // when Item3 or its PartyType is missing.
            mapper.CreateMap<Tuple<PartyCandidate, PartyCandidateParty, PartyCandidatePartyType, PartyCandidateLocalArea>, CandidateResultResponse.Candidate>()
                .IgnoreAllMembers()
                .ForMember(j => j.Party, m => m.MapFrom((wrapper, list) => wrapper.Item2 != null && wrapper.Item2.Party != null ? wrapper.Item2.Party.Name : null))
                .ForMember(j => j.BallotNumber, m => m.MapFrom(t => t.Item1.BallotNumber.ToString()))
                .ForMember(j => j.ID, m => m.MapFrom(t => t.Item1.ID.Trim()))
                .ForMember(j => j.PartyMnShortname, m => m.MapFrom(t => t.Item1.PartyMnShortname))
                .ForMember(j => j.LocalArea, m => m.MapFrom(t => t.Item1.LocalArea != null ? t.Item1.LocalArea.Name : null))
                .ForMember(j => j.AreaCode, m => m.MapFrom(t => t.Item1.AreaCode.Trim()))
                .ForMember(j => j.WeightedVotes, s => s.MapFrom(m => m.Item3 != null && m.Item3.PartyType != null && !m.Item3.PartyType.IsPersonVote ? EncodeParameters.Dash : m.Item1.WeightedVotes))
                .ForMember(j => j.ElectedInRegion, s => s.MapFrom(m => m.Item4.ElectedLocalArea))
                .ForMember(j => j.Name, s => s.MapFrom(m => m.Item1.FullName.ToTitleCase()))
                .ForMember(j => j.NationalOrder, m => m.MapFrom(t => t.Item1.Order))
                .ForMember(j => j.RegionalOrder, m => m.MapFrom(t => t.Item1.OrderDistrict))
                .ForMember(j => j.PartyColor, m => m.MapFrom(t => t.Item2.Party.CSSColor.AddHash()))
                .ForMember(j => j.Age, m => m.MapFrom(t => t.Item1.Age))
                .ForMember(j => j.PartyType, m => m.MapFrom(t => t.Item3 != null && t.Item3.PartyType != null ? new[] { new CandidateResultResponse.Candidate.PartyResultType { Title = t.Item3.PartyType.PartyTypeName } } : null))
                .ForMember(j => j.IsOutsideRegion, m => m.MapFrom(t => t.Item1.AreaCode == t.Item4.ElectedLocalArea ? "F" : "T"))
                .ForMember(j => j.IsPersonVote, m => m.MapFrom(t => t.Item3 != null && t.Item3.PartyType != null ? t.Item3.PartyType.IsPersonVote : false));
            #endregion

            #region Party Candidate
            // This takes the same triple as the LocalAreaResponse map but null-guards Party. It
            // also turns a BallotNumber of 0 into an empty string and wraps the party type in this
            // response's own PartyResultType.
            mapper.CreateMap<Tuple<PartyCandidate, PartyCandidateParty, PartyCandidatePartyType>, PartyCandidateResultResponse.Candidate>()
                .IgnoreAllMembers()
                .ForMember(j => j.Party, m => m.MapFrom((wrapper, list) => wrapper.Item2 != null && wrapper.Item2.Party != null ? wrapper.Item2.Party.Name : null))
                .ForMember(j => j.ID, m => m.MapFrom(t => t.Item1.ID.Trim()))
                .ForMember(j => j.BallotNumber, m => m.MapFrom(t => t.Item1.BallotNumber == 0 ? string.Empty : t.Item1.BallotNumber.ToString()))
                .ForMember(j => j.PartyMnShortname, m => m.MapFrom(t => t.Item2.Party != null ? t.Item2.Party.Mn.ShortName : null))
                .ForMember(j => j.LocalArea, m => m.MapFrom(t => t.Item1.LocalArea != null ? t.Item1.LocalArea.Name : null))
                .ForMember(j => j.AreaCode, m => m.MapFrom(t => t.Item1.AreaCode.Trim()))
                .ForMember(j => j.WeightedVotes, s => s.MapFrom(m => m.Item1.WeightedVotes.MapNoneEmptyOrDefault(string.Empty)))
                .ForMember(j => j.ElectedInRegion, s => s.MapFrom(m => m.Item1.ElectedInRegion.MapNoneEmptyOrDefault(string.Empty)))
                .ForMember(j => j.Name, s => s.MapFrom(m => m.Item1.FullName.ToTitleCase()))
                .ForMember(j => j.NationalOrder, m => m.MapFrom(t => t.Item1.Order))
                .ForMember(j => j.RegionalOrder, m => m.MapFrom(t => t.Item1.OrderDistrict))
                .ForMember(j => j.PartyType, m => m.MapFrom(t => t.Item3 != null && t.Item3.PartyType != null ? new[] { new PartyCandidateResultResponse.Candidate.PartyResultType { Title = t.Item3.PartyType.PartyTypeName } } : null))
                .ForMember(j => j.PartyColor, m => m.MapFrom(t => t.Item2.Party.CSSColor.AddHash()))
                .ForMember(j => j.Age, m => m.MapFrom(t => t.Item1.Age))
                .ForMember(j => j.IsOutsideRegion, m => m.MapFrom(t => t.Item1.AreaCode == t.Item1.ElectedInRegion ? "F" : "T"));
            #endregion
        }
    }
}
