// Stands in for NHTSA's vPIC VIN decoder (vpic.nhtsa.dot.gov/api/vehicles/DecodeVin/{VIN}?format=json): the JSON of
// Count, Message, SearchCriteria and Results (Variable, Value, ValueId, VariableId) that the program reads.
// The VIN is decoded from data/vehicles.json: its maker by the first three characters (WMI), its model by the WMI and
// positions 4-5, its model year by position 10 (and 7), and the check digit in position 9 is verified.
'use strict';

const YEAR_CODES = 'ABCDEFGHJKLMNPRSTVWXY123456789';
const TRANSLIT = { A: 1, B: 2, C: 3, D: 4, E: 5, F: 6, G: 7, H: 8, J: 1, K: 2, L: 3, M: 4, N: 5, P: 7, R: 9, S: 2, T: 3, U: 4, V: 5, W: 6, X: 7, Y: 8, Z: 9 };
const WEIGHTS = [8, 7, 6, 5, 4, 3, 2, 10, 0, 9, 8, 7, 6, 5, 4, 3, 2];

function checkDigit(vin) {
  const sum = [...vin].reduce((s, ch, n) => s + (/[0-9]/.test(ch) ? Number(ch) : TRANSLIT[ch] || 0) * WEIGHTS[n], 0) % 11;
  return sum === 10 ? 'X' : String(sum);
}

function modelYear(vin) {
  const n = YEAR_CODES.indexOf(vin[9]);
  if (n < 0) return null;
  // a letter in position 7 marks the 2010-2039 cycle, a digit the 1980-2009 one
  return String(1980 + n + (/[A-Z]/.test(vin[6]) ? 30 : 0));
}

function decode(vin, data) {
  const v = data.vehicles || {};
  const errors = [];
  if (vin.length !== 17 || /[IOQ]/.test(vin)) errors.push('6 - Incomplete VIN');
  else if (checkDigit(vin) !== vin[8]) errors.push('1 - Check Digit (9th position) does not calculate properly');
  const maker = (v.makers || {})[vin.slice(0, 3)];
  if (!maker) errors.push('7 - Manufacturer is not registered with NHTSA for sale or importation in the U.S.');
  const model = maker && (v.models || []).find(m => m.wmi === vin.slice(0, 3) && m.vds === vin.slice(3, 5)) || {};
  const m = maker || {};
  const results = [
    ['Error Code', 143, errors.length ? errors.map(e => e.split(' - ')[0]).join(',') : '0'],
    ['Error Text', 191, errors.length ? errors.join('; ') : '0 - VIN decoded clean. Check Digit (9th position) is correct'],
    ['Make', 26, m.make], ['Manufacturer Name', 27, m.manufacturer], ['Model', 28, model.model],
    ['Model Year', 29, maker ? modelYear(vin) : null], ['Series', 34, model.series], ['Vehicle Type', 39, m.vehicleType],
    ['Body Class', 5, model.bodyClass], ['Trailer Body Type', 117, model.trailerBodyType], ['Trailer Length (feet)', 118, model.trailerLength],
    ['Axles', 41, model.axles], ['Fuel Type - Primary', 24, model.fuelType],
  ].map(([Variable, VariableId, Value]) => ({ Value: Value == null || Value === '' ? null : Value, ValueId: '', Variable, VariableId }));
  return { Count: results.length, Message: 'Results returned successfully', SearchCriteria: 'VIN:' + vin, Results: results };
}

/** vpic.nhtsa.dot.gov/api/vehicles/DecodeVin/{VIN}?format=json */
function site(req, path, q, data) {
  const m = path.match(/^\/api\/vehicles\/DecodeVin\/([^/]*)$/i);
  if (!m) return { status: 404, type: 'application/json', body: '{"Message":"Not Found"}' };
  return { type: 'application/json', body: JSON.stringify(decode(decodeURIComponent(m[1]).trim().toUpperCase(), data)) };
}

module.exports = { site };
