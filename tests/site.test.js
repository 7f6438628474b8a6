// Tests the site as ./serve runs it: Apache with mod_mono on 127.0.0.1:$PORT.
const test = require('node:test');
const assert = require('node:assert');
const { execFileSync } = require('node:child_process');
const fs = require('node:fs');
const os = require('node:os');
const path = require('node:path');

const base = 'http://127.0.0.1:' + (process.env.PORT || 8080);

async function call(method, args, cookie) {
  const res = await fetch(base + '/WebServices/CustomerService.asmx/' + method, {
    method: 'POST',
    headers: Object.assign({ 'Content-Type': 'application/json' }, cookie ? { Cookie: cookie } : {}),
    body: JSON.stringify(args)
  });
  return { status: res.status, cookie: (res.headers.get('set-cookie') || '').split(';')[0] || cookie, body: await res.json() };
}

function names(d) { return d.Rows.map(r => r.Values[0].Value + ' ' + r.Values[1].Value); }

test('Default.aspx renders the first page of customers through the JTemplate control', () => {
  const dom = execFileSync('chromium', ['--headless', '--no-sandbox', '--disable-gpu', '--disable-background-networking',
    '--disable-component-update', '--disable-sync', '--no-first-run', '--virtual-time-budget=5000',
    '--user-data-dir=' + fs.mkdtempSync(path.join(os.tmpdir(), 'chromium-')), '--dump-dom', base + '/Default.aspx'],
    { encoding: 'utf8', stdio: ['ignore', 'pipe', 'ignore'], timeout: 120000 });
  assert.match(dom, /<div id="divJTemplateContainer_jtemplate" class="grid" style="width:600px">/);
  assert.match(dom, /<th>First Name<\/th><th>Last Name<\/th><th>Email<\/th>/);
  const rows = [...dom.matchAll(/<td>(\w+)<\/td><td>(\w+)<\/td>/g)].map(m => m[1] + ' ' + m[2]);
  assert.strictEqual(rows.length, 12);
  assert.strictEqual(rows[0], 'Alan Brook');
  assert.strictEqual(rows[11], 'Karl Jessop');
  assert.match(dom, /Page 1 of 2/);
  assert.match(dom, /<tr style="background-color: rgb\(238, 238, 238\);"><td>Alan/);
});

test('GetCustomers pages and sorts, clamping the index and defaulting the sort', async () => {
  let d = (await call('GetCustomers', { pageSize: 5, pageIndex: 1, sortColumn: 'LastName', sortDirection: 'desc' })).body.d;
  assert.strictEqual(d.PageNumber, 4);
  assert.strictEqual(d.PageIndex, 1);
  assert.deepStrictEqual(names(d), ['Karl Jessop', 'Jonas Irving', 'Gina Holt', 'Fiona Garner', 'Hazel Garner']);
  d = (await call('GetCustomers', { pageSize: 5, pageIndex: 9, sortColumn: 'Nope', sortDirection: 'up' })).body.d;
  assert.strictEqual(d.PageIndex, 3);
  assert.deepStrictEqual(names(d), ['Olga Pendry']);
  d = (await call('GetCustomers', { pageSize: 5, pageIndex: -2, sortColumn: null, sortDirection: 'descending' })).body.d;
  assert.strictEqual(d.PageIndex, 0);
  assert.strictEqual(names(d)[0], 'Olga Pendry');
});

test('UpdateCustomer keeps the change for its session only and refuses an unknown id', async () => {
  const first = await call('GetCustomers', { pageSize: 16, pageIndex: 0, sortColumn: 'ID', sortDirection: 'asc' });
  const upd = await call('UpdateCustomer', { id: 3, firstName: 'Zed', lastName: 'Young', email: 'zed@mail.example' }, first.cookie);
  assert.strictEqual(upd.status, 200);
  const same = await call('GetCustomers', { pageSize: 16, pageIndex: 0, sortColumn: 'ID', sortDirection: 'asc' }, upd.cookie);
  assert.strictEqual(names(same.body.d)[2], 'Zed Young');
  const other = await call('GetCustomers', { pageSize: 16, pageIndex: 0, sortColumn: 'ID', sortDirection: 'asc' });
  assert.strictEqual(names(other.body.d)[2], 'Chris Dunmore');
  const bad = await call('UpdateCustomer', { id: 99, firstName: 'a', lastName: 'b', email: 'c' });
  assert.strictEqual(bad.status, 500);
  assert.match(bad.body.Message, /Invalid cutomer id parameter\./);
});
